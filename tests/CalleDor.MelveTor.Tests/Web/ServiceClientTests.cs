using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MelveTor.Web;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class ServiceClientTests
    {
        // The central web data service is outside; a listener on this machine stands where it
        // would be, reads the net.tcp preamble of the call and hangs up.
        [Fact]
        public void WebDataServiceCall_GoesToTheConfiguredAddress_AndAFailedCallIsAnError()
        {
            // The listener takes the port the client dials, so the call reaches it.
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(WebDataServiceTools.WebServicePort));
            listener.Start();
            try
            {
                long unitId;
                // The call blocks while the listener reads, so it runs on another thread.
                var call = Task.Run(() => WebDataServiceTools.GetUnitID("127.0.0.1", "MI", "Kent", "Walker", out unitId));

                var preamble = new StringBuilder();
                // Blocks until the client connects.
                using (var socket = listener.AcceptTcpClientAsync().Result)
                {
                    var stream = socket.GetStream();
                    // A call that stops sending fails the test after five seconds instead of
                    // hanging it.
                    stream.ReadTimeout = 5000;
                    var buffer = new byte[256];
                    // The preamble may arrive in several reads, so reading goes on until the
                    // address has appeared.
                    while (!preamble.ToString().Contains(":6002"))
                    {
                        int read = stream.Read(buffer, 0, buffer.Length);
                        // Zero bytes means the client closed the connection.
                        if (read <= 0) break;
                        preamble.Append(Encoding.ASCII.GetString(buffer, 0, read));
                    }
                }

                Assert.Contains("net.tcp://127.0.0.1:6002", preamble.ToString());
                // Disposing the socket hung up, so the call must finish within a minute and report
                // a failure.
                Assert.True(call.Wait(TimeSpan.FromSeconds(60)));
                Assert.False(call.Result.Success);
            }
            finally
            {
                // Stopping the listener in the finally frees the port even when an assertion
                // fails.
                listener.Stop();
            }
        }
    }
}
