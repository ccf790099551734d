using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RalmeVia.Tests
{
    /// <summary>
    /// A pyftpdlib FTP server on 127.0.0.1 with one writable login, serving a new temp folder.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        public const string User = "ftpuser";
        public const string Password = "ftppass";

        private readonly Process process;

        public FtpServer()
        {
            // A fresh folder for each server, so uploads from separate tests never meet and
            // Dispose can delete it whole.
            Folder = Path.Combine(Path.GetTempPath(), "RalmeViaFtp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Binding port 0 lets the system pick a free port, which is released at once so
            // pyftpdlib can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            process = Process.Start(new ProcessStartInfo(python, string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d \"{1}\" -u {2} -P {3}", Port, Folder, User, Password))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            });
            // Both redirected pipes are drained, because a full pipe could stall the server.
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            // Waits up to about 10 seconds (100 tries, 100 ms apart) for the server to accept a
            // connection.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // The process is killed and the folder removed before throwing, since a constructor
            // that throws leaves nothing for the caller to dispose.
            Dispose();
            throw new InvalidOperationException("pyftpdlib did not start on port " + Port);
        }

        public int Port { get; private set; }
        public string Folder { get; private set; }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit(5000);
            Directory.Delete(Folder, true);
        }
    }
}
