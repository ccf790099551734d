using LanbeLia.Settings;
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The "restore database group backup" utility's dialog.</summary>
    public class RestoreDatabaseGroupBackupUtilityFormTests
    {
        [Fact]
        public void OpensWhenNoUserApplicationSettingsAreLoaded()
        {
            // No loaded user settings is the case under test. The file name box must still be
            // filled with a default path ending in DatabaseBackup.zip.
            ApplicationGlobal.UserApplicationSettings = null;
            var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, "SERVER1", "Program", "user", "password");
            using (var form = new RestoreDatabaseGroupBackupUtilityForm(dbInfo))
            {
                Assert.EndsWith("DatabaseBackup.zip", form.Controls.Find("tbFileName", true)[0].Text);
            }
        }
    }
}
