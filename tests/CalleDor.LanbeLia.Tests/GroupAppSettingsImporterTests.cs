using System.Collections;
using System.Collections.Generic;
using System.IO;
using LanbeLia.Database;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools.ZipTools;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The import of an exported settings zip into the applications' databases.</summary>
    public class GroupAppSettingsImporterTests
    {
        [Fact]
        public void AMalformedSettingsFileIsReportedInTheStatusList()
        {
            string xmlName = Path.GetRandomFileName() + ".xml";
            string xmlPath = Path.Combine(Path.GetTempPath(), xmlName);
            string zipPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".zip");
            File.WriteAllText(xmlPath, "<settings><unclosed></settings>");
            try
            {
                new Zipper(zipPath).ZipFiles(new ArrayList { xmlPath });
                var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, "SERVER1", "Program", "user", "password");
                var importer = new GroupAppSettingsImporter(zipPath,
                                                            new Dictionary<int, string> { { (int)ApplicationType.GeneralLedger, xmlName } },
                                                            new Dictionary<ApplicationType, string> { { ApplicationType.GeneralLedger, "Ledger" } },
                                                            dbInfo);

                StatusList statusList = importer.ImportApplicationDatabaseSettings();
                Assert.Single(statusList.Statuses);
                Assert.False(statusList.Success);
            }
            finally
            {
                File.Delete(xmlPath);
                File.Delete(zipPath);
            }
        }
    }
}
