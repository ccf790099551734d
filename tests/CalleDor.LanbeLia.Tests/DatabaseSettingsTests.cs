using System.IO;
using LanbeLia.Settings;
using MelveTor.Settings;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The program's database settings file (ProgramSettings.dat) as the setup dialogs save and load it.</summary>
    public class DatabaseSettingsTests
    {
        [Fact]
        public void SavedSettingsKeepTheAdminBackupFolderAndDatabasePath()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dat");
            try
            {
                var settings = new DatabaseSettings { DatabaseConfigurationType = DatabaseConfigurationType.Custom, AdminBackupFolder = @"D:\AdminBackups", DatabasePath = @"D:\Data\Program.mdb" };
                SettingsManager<DatabaseSettings>.Save(settings, file, true);

                DatabaseSettings loaded = SettingsManager<DatabaseSettings>.Load(file, true);
                Assert.Equal(@"D:\AdminBackups", loaded.AdminBackupFolder);
                Assert.Equal(@"D:\Data\Program.mdb", loaded.DatabasePath);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFileThatCannotBeReadIsKept()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".dat");
            try
            {
                File.WriteAllText(file, "not the settings");

                Assert.ThrowsAny<System.Exception>(() => SettingsManager<DatabaseSettings>.Load(file, true));
                Assert.Equal("not the settings", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
