using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using MelveTor;
using MelveTor.Web;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.ServiceController;
using Xunit;

namespace Telsavel.DllUpdateWatcher.Tests
{
    /// <summary>
    /// Each test writes UnitSettings.xml (unit "Lansing" using Assessing, site 127.0.0.1, a DLL
    /// folder of its own) and starts the DLL watcher through its console start.
    /// </summary>
    public class DllWatcherTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own DLL folder.
        /// </summary>
        private readonly string dllLocation = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly int port;
        private RTDllWatcher watcher;

        public DllWatcherTests()
        {
            // A free loopback port, released at once so the watcher's control endpoint can bind
            // it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Directory.CreateDirectory(Path.Combine(dllLocation, "Assessing"));
            // TELSAVEL_CONSTANTS builds the settings folder from the user's configuration folder
            // (XDG_CONFIG_HOME under Mono): this run keeps its own UnitSettings.xml apart from the
            // other Telsavel tests that may run beside it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "Telsavel.DllUpdateWatcher.Tests"));
        }

        /// <summary>
        /// Saves a one-unit settings file first, then starts the watcher on the address and port
        /// that the site row names.
        /// </summary>
        private RTDllWatcher StartWatcher(bool dllsFromAdminDatabase = false, bool notifyOnIpChange = false)
        {
            // The settings folder may not exist yet under the per-run XDG_CONFIG_HOME.
            Directory.CreateDirectory(TELSAVEL_CONSTANTS.GetTELSAVELServerAllUsersDataPath());
            using (var settings = new DotNetApplicationSettings())
            {
                var manager = new DotNetApplicationSettingsManager(settings);
                // AddUnit makes an application row for each supported application; only the
                // Assessing row is filled in, which makes it the one application in use.
                var assessing = manager.AddUnit("Lansing").GetApplicationSettingsRows().Single(r => r.ApplicationId == (int)ApplicationType.Assessing);
                assessing.DatabaseServer = assessing.AdminDatabaseServer = "127.0.0.1";
                assessing.DatabaseName = "LansingDb";
                assessing.AdminDatabaseName = "Admin";
                var site = settings.RemoteSite.NewRemoteSiteRow();
                site.IpAddress = "127.0.0.1";
                site.PortNumber = port;
                site.DllLocation = dllLocation;
                // The flag is stored as an int, 1 or 0.
                site.GetDLLsFromAdminDatabase = dllsFromAdminDatabase ? 1 : 0;
                site.NotifyOnDynamicIpAddressChange = notifyOnIpChange;
                settings.RemoteSite.AddRemoteSiteRow(site);
                Assert.True(manager.Save(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE).Success);
            }
            watcher = new RTDllWatcher("127.0.0.1", port);
            watcher.Start();
            return watcher;
        }

        [Fact]
        public void ChangedDllSchedulesTheRestartOfItsApplicationsService()
        {
            StartWatcher();
            var dllPath = Path.Combine(dllLocation, "Assessing", "CalleDor.Assessing.Objects.dll");
            // One byte is enough, because the file is only written and never loaded.
            File.WriteAllBytes(dllPath, new byte[] { 1 });

            var monitor = watcher.DictTELSAVELRestartMonitors[ApplicationType.Assessing];
            // The file watcher reports asynchronously, so this polls for up to 20 seconds.
            Assert.True(SpinWait.SpinUntil(() => monitor.DllPath == dllPath, TimeSpan.FromSeconds(20)));
            Assert.True(monitor.Restart);
            // Only the changed DLL's application is marked; Tax stays untouched.
            Assert.False(watcher.DictTELSAVELRestartMonitors[ApplicationType.Tax].Restart);
        }

        [Fact]
        public void AdminDatabaseModeWatchesTheAdminDatabaseOfEachUsedApplication()
        {
            StartWatcher(dllsFromAdminDatabase: true);

            // In admin-database mode there is no folder watcher, only one database watcher for
            // each used application, which here is Assessing alone.
            Assert.Null(watcher.DllFileWatcher);
            var dbWatcher = Assert.Single(watcher.DBWatchers.Values);
            Assert.Equal(ApplicationType.Assessing, dbWatcher.ApplicationType);
            Assert.Equal("Admin", dbWatcher.AdminDBInfo.DatabaseName);
        }

        [Fact]
        public void PublicIpLookupSavesTheNewAddressInTheSettings()
        {
            using (var listener = new HttpListener())
            {
                // The watcher's public IP lookup is expected at this loopback address; the
                // listener starts before the watcher so the first lookup is caught.
                listener.Prefixes.Add("http://127.0.0.1:18097/");
                listener.Start();
                StartWatcher(notifyOnIpChange: true);

                var lookup = listener.GetContextAsync();
                Assert.True(lookup.Wait(TimeSpan.FromSeconds(20)));
                var body = Encoding.ASCII.GetBytes("192.0.2.7");
                lookup.Result.Response.OutputStream.Write(body, 0, body.Length);
                lookup.Result.Response.Close();

                Assert.True(SpinWait.SpinUntil(() => ReadDynamicIpAddress() == "192.0.2.7", TimeSpan.FromSeconds(20)));
            }
        }

        private static string ReadDynamicIpAddress()
        {
            // Read beside the watcher's own save: under Mono a reader that shuts writers out
            // makes the watcher's save fail after it has emptied the file.
            try
            {
                using (var settings = new DotNetApplicationSettings())
                using (var file = new FileStream(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    settings.ReadXml(file, XmlReadMode.IgnoreSchema);
                    return settings.RemoteSite[0].DynamicIpAddress;
                }
            }
            catch (XmlException)
            {
                // A read that catches the file part-way through a save fails to parse; null makes
                // the spin try again.
                return null;
            }
        }

        [Fact]
        public void ControlEndpointAnswersWithTheDllVersions()
        {
            // The watcher's own assembly is copied under a plug-in name so that a real file
            // version comes back.
            File.Copy(typeof(RTDllWatcher).Assembly.Location, Path.Combine(dllLocation, "Assessing", "CalleDor.Assessing.Objects.dll"));
            StartWatcher();

            // The watcher answers in StreamedResponse mode; the client streams as Mono needs.
            var binding = new NetTcpBinding(SecurityMode.None) { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue };
            var factory = new ChannelFactory<ITelsavelServiceController>(binding, new EndpointAddress("net.tcp://127.0.0.1:" + port));
            var answer = new MemoryStream();
            factory.CreateChannel().GetDllVersions(ApplicationType.Assessing).CopyTo(answer);
            factory.Close();

            // Answer layout: byte 0 must be 0, byte 1 is 1 when the data is compressed, bytes 2–5
            // hold the data length, and the data starts at byte 6; for example, a length of 300
            // means bytes 6–305.
            var bytes = answer.ToArray();
            Assert.Equal(0, bytes[0]);
            var data = bytes.Skip(6).Take(BitConverter.ToInt32(bytes, 2)).ToArray();
            DataSet versions;
            Assert.True(BaseWebTools.GetDataSetFromByteArray(bytes[1] == 1 ? new WebServiceDataCompressor().Decompress(data) : data, out versions).Success);
            var dll = versions.Tables[0].Rows.Cast<DataRow>().First(r => (string)r["DllName"] == "CalleDor.Assessing.Objects.dll");
            Assert.Equal(FileVersionInfo.GetVersionInfo(typeof(RTDllWatcher).Assembly.Location).FileVersion, dll["DllVersionNumber"]);
        }

        public void Dispose()
        {
            watcher?.Stop();
            // The settings file sits under the shared per-run folder and is removed so that the
            // next test writes a fresh one.
            File.Delete(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);
            Directory.Delete(dllLocation, true);
        }
    }
}
