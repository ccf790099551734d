using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MelveTor;
using Telsavel.DllUpdateWatcher;
using Telsavel.ServiceController;
using Xunit;

namespace Telsavel.Objects.Tests
{
    /// <summary>
    /// The DLL watcher's parts. Its service class cannot be built under Mono (its base constructor
    /// asks the Windows service manager for the installed services), so the tests join the parts
    /// as RTDllWatcher does.
    /// </summary>
    [Collection("Telsavel")]
    public class DllWatcherTests
    {
        private readonly TelsavelHostFixture host;

        public DllWatcherTests(TelsavelHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void ChangedDllSchedulesTheRestartOfItsApplicationsService()
        {
            var dllLocation = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var assessingDir = Path.Combine(dllLocation, "Assessing");
            Directory.CreateDirectory(assessingDir);
            var monitor = new TELSAVELRestartMonitor(ApplicationType.Assessing);
            using (var changed = new ManualResetEventSlim())
            using (var watcher = new RTFileWatcher(dllLocation))
            {
                // As RTDllWatcher.SetupApplicationDllWatcher and Watcher_OnNotifyRestartRequired join them.
                watcher.DirectoriesToWatch.Add(assessingDir);
                watcher.DictDirectoryToApplicationType[assessingDir] = ApplicationType.Assessing;
                watcher.OnNotifyRestartRequired += (dllPath, applicationType) =>
                {
                    if (applicationType != monitor.ApplicationType)
                        return;
                    monitor.Restart = true;
                    monitor.LastDllUpdate = DateTime.Now;
                    monitor.DllPath = dllPath;
                    changed.Set();
                };

                File.WriteAllBytes(Path.Combine(assessingDir, "CalleDor.Assessing.Objects.dll"), new byte[] { 1 });

                Assert.True(changed.Wait(TimeSpan.FromSeconds(20)));
                Assert.True(monitor.Restart);
                Assert.Equal(Path.Combine(assessingDir, "CalleDor.Assessing.Objects.dll"), monitor.DllPath);
            }
            Directory.Delete(dllLocation, true);
        }

        [Fact]
        public void PublicIpLookupReportsTheNewAddress()
        {
            using (var listener = new HttpListener())
            using (var monitor = new RemoteIpAddressMonitor(null))
            {
                listener.Prefixes.Add("http://127.0.0.1:18089/");
                listener.Start();
                var changed = new TaskCompletionSource<RemoteIpAddressChangedEventArgs>();
                monitor.RemoteIpAddressChanged += (sender, e) => changed.TrySetResult(e);
                monitor.Start();

                var lookup = listener.GetContextAsync();
                Assert.True(lookup.Wait(TimeSpan.FromSeconds(20)));
                var body = Encoding.ASCII.GetBytes("192.0.2.7");
                lookup.Result.Response.OutputStream.Write(body, 0, body.Length);
                lookup.Result.Response.Close();

                Assert.True(changed.Task.Wait(TimeSpan.FromSeconds(20)));
                Assert.Null(changed.Task.Result.OldIpAddress);
                Assert.Equal("192.0.2.7", changed.Task.Result.NewIpAddress);
            }
        }

        [Fact]
        public void ControlEndpointAnswersWithTheDllVersions()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The endpoint as RTDllWatcher.OnStartService opens it.
            var binding = new NetTcpBinding(SecurityMode.Message);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = 4096;
            binding.TransferMode = TransferMode.StreamedResponse;
            binding.Security.Mode = SecurityMode.None;
            var serviceHost = new TelsavelServiceControllerHost(typeof(TelsavelServiceController));
            var listenUri = string.Format("net.tcp://{0}:{1}", "127.0.0.1", port);
            serviceHost.AddServiceEndpoint(typeof(ITelsavelServiceController), binding, listenUri);
            serviceHost.Open();
            try
            {
                var clientBinding = new NetTcpBinding(SecurityMode.None) { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue };
                var factory = new ChannelFactory<ITelsavelServiceController>(clientBinding, new EndpointAddress(listenUri));
                var versions = TelsavelHostFixture.ReadTable(factory.CreateChannel().GetDllVersions(ApplicationType.Assessing));
                var plugin = versions.Rows.Cast<System.Data.DataRow>().Single(r => (string)r["DllName"] == "CalleDor.Assessing.IsCommandHandler.dll");
                // The plug-in in the site's DLL folder and its copy in ApplicationDLLs are the same version.
                Assert.Equal("Both", plugin["Location"]);
                factory.Close();
            }
            finally
            {
                serviceHost.Close();
            }
        }
    }
}
