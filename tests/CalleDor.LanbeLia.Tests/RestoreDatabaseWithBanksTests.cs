using System.IO;
using System.Reflection;
using System.Windows.Forms;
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

        [Fact]
        public void OkWithNoExistingBankDatabaseListedKeepsTheDialogOpen()
        {
            string backup = Path.GetTempFileName();
            ApplicationDatabaseSettings settings = ApplicationGlobal.ApplicationDatabaseSettings;
            MelveTor.Security.User.User user = ApplicationGlobal.User;
            var administrator = new MelveTor.Security.User.User();
            administrator.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] = MelveTor.Security.User.SecurityAccess.AdministratorAccess;
            ApplicationGlobal.User = administrator;
            ApplicationGlobal.ApplicationDatabaseSettings = new ApplicationDatabaseSettings();
            ApplicationGlobal.UserApplicationSettings = null;
            try
            {
                var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, "SERVER1", "Program", "user", "password");
                using (var form = new RestoreDatabaseWithBanks(dbInfo))
                {
                    form.tbFileName.Text = backup;
                    Field<RadioButton>(form, "rbNewDatabase").Checked = true;
                    Field<TextBox>(form, "tbRestoreDatabaseTo").Text = "Restored";
                    Field<CheckBox>(form, "ckRestoreBankDatabase").Checked = true;
                    Field<RadioButton>(form, "radioUseExistingBankDatabase").Checked = true;

                    typeof(RestoreDatabaseWithBanks).GetMethod("okCancel1_OkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, System.EventArgs.Empty });

                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
            }
            finally
            {
                ApplicationGlobal.User = user;
                ApplicationGlobal.ApplicationDatabaseSettings = settings;
                File.Delete(backup);
            }
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
