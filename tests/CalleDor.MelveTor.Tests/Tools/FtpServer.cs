using System;
using System.Diagnostics;
using System.IO;

namespace CalleDor.MelveTor.Tests.Tools
{
    /// <summary>
    /// An FTP server (pyftpdlib) or an SFTP server (asyncssh) on 127.0.0.1, on a free port it picks
    /// itself (or the one given) and stopped after five minutes at the latest, with one writable
    /// login (ftpuser, or the one given) over a new temp folder. The FTP server answers SIZE in
    /// ASCII mode too, as IIS and vsftpd do: Mono's FtpWebRequest sends SIZE without switching to
    /// binary.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        public const string User = "ftpuser";
        public const string Password = "ftppass";

        private const string FtpScript = @"
import os, sys, threading
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        kept, self._current_type = self._current_type, 'i'
        try:
            FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = kept
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user(sys.argv[3], sys.argv[4], sys.argv[1], perm='elradfmwMT')
server = FTPServer(('127.0.0.1', int(sys.argv[2])), Handler)
print(server.socket.getsockname()[1], flush=True)
threading.Timer(300, os._exit, [0]).start()
server.serve_forever()
";

        private const string SftpScript = @"
import asyncio, asyncssh, sys
class Server(asyncssh.SSHServer):
    def begin_auth(self, username):
        return True
    def password_auth_supported(self):
        return True
    def validate_password(self, username, password):
        return (username, password) == (sys.argv[3], sys.argv[4])
async def main():
    server = await asyncssh.listen('127.0.0.1', int(sys.argv[2]), server_host_keys=[asyncssh.generate_private_key('ssh-ed25519')], server_factory=Server,
                                   sftp_factory=lambda channel: asyncssh.SFTPServer(channel, chroot=sys.argv[1]))
    print(server.sockets[0].getsockname()[1], flush=True)
    await asyncio.sleep(300)
asyncio.run(main())
";

        private readonly Process _process;

        public FtpServer(bool secure = false, int givenPort = 0, string user = User, string password = Password)
        {
            Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Folder);
            string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
            var start = new ProcessStartInfo(python, "-W ignore -c \"" + (secure ? SftpScript : FtpScript).Replace("\"", "\\\"") + "\" \"" + Folder + "\" " + givenPort + " \"" + user + "\" \"" + password + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            _process = Process.Start(start);
            string port = _process.StandardOutput.ReadLine();
            if (port == null)
            {
                string error = _process.StandardError.ReadToEnd();
                Dispose();
                throw new InvalidOperationException("The FTP server did not start: " + error);
            }
            Port = int.Parse(port);
        }

        public int Port { get; private set; }
        public string Folder { get; private set; }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.WaitForExit(5000);
            Directory.Delete(Folder, true);
        }
    }
}
