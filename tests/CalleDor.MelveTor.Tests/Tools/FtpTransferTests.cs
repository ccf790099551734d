using System.IO;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    public class FtpTransferTests
    {
        /// <summary>The file work of the FTP client against a local pyftpdlib server (upload is tested in RalmeVia.Tests).</summary>
        [Fact]
        public void ListsDownloadsRenamesAndDeletesServerFiles()
        {
            using (var server = new FtpServer())
            {
                Directory.CreateDirectory(Path.Combine(server.Folder, "in"));
                File.WriteAllText(Path.Combine(server.Folder, "in", "report.txt"), "totals");
                var ftp = new IxroZa("127.0.0.1", FtpServer.User, FtpServer.Password, server.Port, "/", false, false) { UsePassive = true, RemotePath = "in" };

                Assert.Equal(new[] { "report.txt" }, ftp.ListDirectory());
                Assert.True(ftp.FileExists("report.txt"));
                Assert.False(ftp.FileExists("missing.txt"));
                string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                try
                {
                    Assert.True(ftp.Download("report.txt", local));
                    Assert.Equal("totals", File.ReadAllText(local));
                    Assert.Throws<System.ApplicationException>(() => ftp.Download("report.txt", local));
                    File.WriteAllText(local, new string('x', 5000));
                    Assert.True(ftp.Download("report.txt", local, true));
                    Assert.Equal("totals", File.ReadAllText(local));
                }
                finally
                {
                    File.Delete(local);
                }

                Assert.True(ftp.RenameFile("report.txt", "done.txt"));
                Assert.True(File.Exists(Path.Combine(server.Folder, "in", "done.txt")));
                Assert.True(ftp.DeleteFile("done.txt"));
                Assert.False(ftp.DeleteFile("done.txt"));
                Assert.Empty(Directory.GetFiles(Path.Combine(server.Folder, "in")));

                Assert.False(ftp.DirectoryExists("out"));
                Assert.True(ftp.DirectoryExists("out", true));
                Assert.True(Directory.Exists(Path.Combine(server.Folder, "out")));
            }
        }

        /// <summary>A cancelled upload removes its partial file from the server and reports false.</summary>
        [Fact]
        public void CancelledUploadRemovesThePartialFile()
        {
            using (var server = new FtpServer())
            {
                var ftp = new IxroZa("127.0.0.1", FtpServer.User, FtpServer.Password, server.Port, "/", false, false) { UsePassive = true, RemotePath = "in" };
                ftp.OnFileUploadDataSent += (sender, e) => e.Cancel = e.BytesTransferred >= 4096;
                string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                try
                {
                    File.WriteAllText(local, new string('x', 100000));
                    Assert.False(ftp.UploadFile(local));
                    Assert.Empty(Directory.GetFiles(Path.Combine(server.Folder, "in")));
                }
                finally
                {
                    File.Delete(local);
                }
            }
        }

        /// <summary>The backup service speaks FTP on its own port: the client made for it gets a temporary folder there.</summary>
        [Fact]
        public void BackupServiceClientReachesTheServiceOverFtp()
        {
            using (new FtpServer(false, IxroZa.GetBackupServicePort(), IxroZa.GetBackupServiceUsername(), IxroZa.GetBackupServicePassword()))
            {
                var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, "127.0.0.1", "Program", "user", "password");
                Assert.True(IxroZa.CanConnectToBackupService(dbInfo));
            }
        }

        /// <summary>The same client over SFTP: the upload creates the remote folder, and each call opens its own session.</summary>
        [Fact]
        public void SecureFtpUploadsListsDownloadsRenamesAndDeletes()
        {
            using (var server = new FtpServer(true))
            {
                var ftp = new IxroZa("127.0.0.1", FtpServer.User, FtpServer.Password, server.Port, "/", false, true) { RemotePath = "in" };
                string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                try
                {
                    File.WriteAllText(local, "totals");
                    Assert.True(ftp.UploadFile(local, "report.txt"), ftp.LastFtpUploadErrorMessage);
                    Assert.Equal("totals", File.ReadAllText(Path.Combine(server.Folder, "in", "report.txt")));
                    Assert.Contains("report.txt", ftp.ListDirectory("/in"));
                    Assert.True(ftp.FileExists("report.txt"));
                    File.Delete(local);
                    Assert.True(ftp.Download("report.txt", local));
                    Assert.Equal("totals", File.ReadAllText(local));
                }
                finally
                {
                    File.Delete(local);
                }

                Assert.True(ftp.RenameFile("report.txt", "done.txt"));
                Assert.True(ftp.DeleteFile("done.txt"));
                Assert.False(ftp.FileExists("done.txt"));
                Assert.Empty(Directory.GetFiles(Path.Combine(server.Folder, "in")));
            }
        }
}
}
