using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using MelveTor;
using MelveTor.Web;
using Microsoft.Win32;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.TelsavelServiceReference;
using Telsavel.Objects.Tools;
using Telsavel.ServerHost;

namespace Telsavel.Objects.Tests
{
    /// <summary>
    /// Puts UnitSettings.xml (unit "Lansing" using Assessing, site 127.0.0.1 on a free port) and
    /// the service certificate where TELSAVEL_CONSTANTS looks, deploys the plug-in stand-in to
    /// ApplicationDLLs\Assessing, records the service's image path as its installer does, and
    /// starts the real-time service in single-process mode through its console start.
    /// </summary>
    [Xunit.CollectionDefinition("Telsavel")]
    public class TelsavelCollection : Xunit.ICollectionFixture<TelsavelHostFixture>
    {
    }

    public class TelsavelHostFixture : IDisposable
    {
        public const string Unit = "Lansing";
        public static readonly string ServiceKey = @"SYSTEM\CurrentControlSet\Services\" + ServiceTools.GetTelsavelServiceName();

        public int Port { get; }
        public string DllLocation { get; } = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public TelsavelServer Server { get; }
        public ErrorCode StartResult { get; }
        private readonly NetTcpBinding clientBinding;

        /// <summary>
        /// A new client for each call: under Mono a streamed net.tcp channel serves one call.
        /// </summary>
        public TelsavelServiceClient Client
        {
            get
            {
                var client = new TelsavelServiceClient(clientBinding, new EndpointAddress(new Uri("net.tcp://127.0.0.1:" + Port), EndpointIdentity.CreateDnsIdentity("TELSAVEL")));
                client.ClientCredentials.ClientCertificate.Certificate = Certificate;
                client.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.None;
                return client;
            }
        }
        public X509Certificate2 Certificate { get; }

        public TelsavelHostFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The settings folder follows the user's configuration folder (under Mono, a part of
            // its path): a folder of this run's own keeps the file apart from any other on the machine.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            Directory.CreateDirectory(TELSAVEL_CONSTANTS.GetTELSAVELServerAllUsersDataPath());
            WriteSettings(Unit);

            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var certificateFile = Path.Combine(baseDir, "TELSAVEL_Client.pfx");
            File.Copy(certificateFile, Path.Combine(Path.GetDirectoryName(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE), "TELSAVEL_Client.pfx"), true);
            Certificate = new X509Certificate2(certificateFile, string.Empty);

            // The plug-in is deployed to the site's DLL folder; the service copies it to ApplicationDLLs\Assessing.
            var pluginDir = Path.Combine(DllLocation, "Assessing");
            Directory.CreateDirectory(pluginDir);
            File.Copy(Path.Combine(baseDir, "CalleDor.Assessing.Objects.dll"), Path.Combine(pluginDir, "CalleDor.Assessing.Objects.dll"), true);

            using (var key = Registry.LocalMachine.CreateSubKey(ServiceKey))
                key.SetValue("ImagePath", typeof(TelsavelServer).Assembly.Location);

            Server = new TelsavelServer(null);
            StartResult = Server.Start();

            // The server's binding as written (net.tcp, transport security with a client
            // certificate); the client side streams its calls.
            clientBinding = new NetTcpBinding(SecurityMode.Transport) { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue };
            clientBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Certificate;
        }

        /// <summary>
        /// Writes the settings file with one unit per name, each using Assessing on "&lt;name&gt;Db".
        /// </summary>
        public void WriteSettings(params string[] units)
        {
            using (var settings = new DotNetApplicationSettings())
            {
                var manager = new DotNetApplicationSettingsManager(settings);
                foreach (var name in units)
                {
                    var unit = manager.AddUnit(name);
                    unit.NORDEVEXUnitId = "4" + units.ToList().IndexOf(name);
                    var assessing = unit.GetApplicationSettingsRows().Single(r => r.ApplicationId == (int)ApplicationType.Assessing);
                    assessing.DatabaseServer = assessing.AdminDatabaseServer = "127.0.0.1";
                    assessing.DatabaseName = name + "Db";
                    assessing.AdminDatabaseName = "Admin";
                }
                var site = settings.RemoteSite.NewRemoteSiteRow();
                site.IpAddress = "127.0.0.1";
                site.PortNumber = Port;
                site.DllLocation = DllLocation;
                settings.RemoteSite.AddRemoteSiteRow(site);
                Assert(manager.Save(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE));
            }
        }

        private static void Assert(ErrorCode result)
        {
            if (!result.Success)
                throw new InvalidOperationException(result.GetCombinedErrorString());
        }

        /// <summary>
        /// Reads an answer stream: [success][compressed][length][data], decompressing the data.
        /// </summary>
        public static byte[] ReadAnswer(Stream stream, out bool success)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            var bytes = buffer.ToArray();
            success = bytes[0] == 0;
            var data = bytes.Skip(6).Take(BitConverter.ToInt32(bytes, 2)).ToArray();
            return bytes[1] == 1 ? new WebServiceDataCompressor().Decompress(data) : data;
        }

        public static DataTable ReadTable(Stream stream)
        {
            bool success;
            var data = ReadAnswer(stream, out success);
            if (!success)
                throw new InvalidOperationException(System.Text.Encoding.ASCII.GetString(data));
            DataSet dataSet;
            Assert(BaseWebTools.GetDataSetFromByteArray(data, out dataSet));
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Input as the service expects it: a flag byte (0: not compressed) before the data.
        /// </summary>
        public static byte[] Input(byte[] data)
        {
            return new byte[] { 0 }.Concat(data).ToArray();
        }

        public void Dispose()
        {
            try { Server.Stop(); } catch { }
            Registry.LocalMachine.DeleteSubKeyTree(ServiceKey, false);
            Directory.Delete(DllLocation, true);
            var common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var settingsFolder = TELSAVEL_CONSTANTS.GetTELSAVELServerAllUsersDataPath().Substring(common.Length + 1);
            Directory.Delete(Path.Combine(common, settingsFolder.Split('\\', '/')[0]), true);
        }
    }
}
