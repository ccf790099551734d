using System.Collections.Generic;
using System.IO;
using MelveTor.Tools.ZipTools;
using Xunit;

namespace RalmeVia.Tests
{
    public class ZipUploadTests
    {
        /// <summary>
        /// The scheduled run of a legacy program: the copied files are zipped with Zipper
        /// (PervasiveZipProcess) and the zip is uploaded by MelveTor's IxroZa client into the
        /// created webdata folder (SendZip's default route).
        /// </summary>
        [Fact]
        public void ScheduledRunZipsTheFilesAndUploadsThem()
        {
            using (FtpServer server = new FtpServer())
            {
                // The work folder sits beside the FTP root, not inside it, so the files being
                // zipped never appear on the server.
                string work = Path.Combine(server.Folder, "..", Path.GetRandomFileName());
                Directory.CreateDirectory(work);
                File.WriteAllText(Path.Combine(work, "txhist.dat"), "history");
                File.WriteAllText(Path.Combine(work, "txunit.dat"), "unit");
                string zip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                // -1 means no progress event has arrived yet; the run must end at 100.
                int percent = -1;
                bool finished = false;

                Zipper zipper = new Zipper(zip);
                zipper.ProgressTick += args => percent = args.OverallPercent;
                zipper.FinishedZipping += () => finished = true;
                zipper.SignWithApplicationType = false;
                zipper.ZipFiles(new DirectoryInfo(work));
                // The work folder is removed before the upload, so only the zip remains to be
                // sent.
                Directory.Delete(work, true);

                MelveTor.Tools.IxroZa ftp = new MelveTor.Tools.IxroZa("127.0.0.1", FtpServer.User, FtpServer.Password, server.Port, "/", false, false);
                ftp.UsePassive = true;
                // The zip is expected at webdata/TAX.ZIP under the served folder.
                ftp.RemotePath = "webdata/";
                bool sent = ftp.UploadFile(zip, "TAX.ZIP");
                File.Delete(zip);

                Assert.True(finished);
                Assert.Equal(100, percent);
                Assert.True(sent);
                List<string> names = new List<string>();
                using (var uploaded = new ICSharpCode.SharpZipLib.Zip.ZipFile(Path.Combine(server.Folder, "webdata", "TAX.ZIP")))
                {
                    foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in uploaded)
                        names.Add(entry.Name);
                }
                // The order of entries in the zip is not part of the check, so the names are
                // sorted first.
                names.Sort();
                Assert.Equal(new[] { "txhist.dat", "txunit.dat" }, names);
            }
        }
    }
}
