using LanbeLia.Database;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The restore dialog with the bank database.</summary>
    public class RestoreDatabaseWithBanksTests
    {
        [Fact]
        public void OpensWhenNoUserApplicationSettingsAreLoaded()
        {
            ApplicationDatabaseSettings settings = ApplicationGlobal.ApplicationDatabaseSettings;
            ApplicationGlobal.ApplicationDatabaseSettings = new ApplicationDatabaseSettings();
            ApplicationGlobal.UserApplicationSettings = null;
            try
            {
                var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, "SERVER1", "Program", "user", "password");
                using (var form = new RestoreDatabaseWithBanks(dbInfo))
                {
                    Assert.EndsWith("DatabaseBackup.zip", form.tbFileName.Text);
                }
            }
            finally
            {
                ApplicationGlobal.ApplicationDatabaseSettings = settings;
            }
        }
    }
}
