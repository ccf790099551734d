using System.IO;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    public class ZipTests
    {
        /// <summary>A backup zip signed with its application type, unzipped as a restore does.</summary>
        [Fact]
        public void SignedBackupUnzipsAndIsRecognisedOnlyForItsApplication()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string source = Path.Combine(folder, "source");
            string target = Path.Combine(folder, "target");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(target);
            try
            {
                File.WriteAllText(Path.Combine(source, "Tax.bak"), "backup");
                File.WriteAllText(Path.Combine(source, "Tax.log"), "log");
                string zip = Path.Combine(folder, "Tax.zip");
                // The zip is signed with the Tax application type.
                new Zipper(zip) { ApplicationType = ApplicationType.Tax, SignWithApplicationType = true }.ZipFiles(new DirectoryInfo(source));

                using (var unzipper = new UnZipper(zip, target) { ApplicationType = ApplicationType.Tax })
                {
                    // The check needs ApplicationType set on the unzipper, since the signature
                    // carries the application type.
                    Assert.True(unzipper.VerifySignature());
                    Assert.False(unzipper.IsSharedDatabaseGroup());
                    unzipper.UnZipFile();
                    // Both files come out, the log as well as the backup.
                    Assert.Equal(2, unzipper.UnzippedFiles.Count);
                    unzipper.ApplicationType = ApplicationType.Payroll;
                    // The same zip fails the check for another application type, so a backup is
                    // recognised only by the application that made it.
                    Assert.False(unzipper.VerifySignature());
                }
                // The files are read after the unzipper is disposed, so nothing still holds them
                // open.
                Assert.Equal("backup", File.ReadAllText(Path.Combine(target, "Tax.bak")));
                Assert.Equal("log", File.ReadAllText(Path.Combine(target, "Tax.log")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>A backup's application details read back from their stored form keep the file name and its path apart.</summary>
        [Fact]
        public void StoredAppInfoReadsBackFileNameAndPath()
        {
            // FileName and FileNameWithPath hold different values, so a mix-up between the two
            // shows in the assertions.
            var info = new ZipCommentAppInfo { FileName = "Tax.bak", FileNameWithPath = @"C:\Backups\Tax.bak", DatabaseName = "Tax" };

            var read = DataTools.ConvertFromBinaryXMLStringToObject<ZipCommentAppInfo>(DataTools.ConvertObjectToBinaryXMLString(info));

            Assert.Equal("Tax.bak", read.FileName);
            Assert.Equal(@"C:\Backups\Tax.bak", read.FileNameWithPath);
            Assert.Equal("Tax", read.DatabaseName);
        }
    }
}
