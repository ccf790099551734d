using System.Collections;
using System.IO;
using Melih.FTPClient;
using Xunit;

namespace RalmeVia.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// The "old FTP" route of SendZip: the Melih client logs in, walks into webdata/&lt;folder&gt;
        /// creating it, and puts the zip in passive binary mode.
        /// </summary>
        [Fact]
        public void OldFtpRouteUploadsIntoTheCreatedFolder()
        {
            using (FtpServer server = new FtpServer())
            {
                string zip = Path.GetTempFileName();
                // Seven arbitrary bytes: only the round trip and the byte count are checked.
                File.WriteAllBytes(zip, new byte[] { 80, 75, 5, 6, 1, 2, 3 });
                long sent = 0;

                using (FTPClient client = new FTPClient())
                {
                    client.User = FtpServer.User;
                    client.SetPassword(FtpServer.Password);
                    client.Port = server.Port;
                    client.OnFileUploadDataSent += (sender, e) => sent = e.BytesTransferred;
                    client.Host = "127.0.0.1";
                    client.FTPOpen();
                    client.FTPConnect();
                    // The empty name comes first; then each segment of webdata/unit1 is entered in
                    // turn, being created if it is missing.
                    client.FTPSetDirectoryWithCreate("");
                    foreach (string dir in new ArrayList("webdata/unit1".Split('/')))
                        client.FTPSetDirectoryWithCreate(dir);
                    client.FTPPutFile(zip, "TAX.ZIP", FileTransferType.Binary, DataConnectionType.Passive);
                    client.FTPClose();
                }

                // The file must land in webdata/unit1 under the served folder, unchanged.
                Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(Path.Combine(server.Folder, "webdata", "unit1", "TAX.ZIP")));
                // The last progress event reports all 7 bytes.
                Assert.Equal(7, sent);
                File.Delete(zip);
            }
        }
    }
}
