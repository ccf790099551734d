using System.Linq;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.TableViewInformation;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The shared program folder dialog, opened before the program has loaded the folder's table.</summary>
    public class CommonFolderDialogTests
    {
        [Fact]
        public void ClosingTheDialogKeepsTheTablesTheProgramLoaded()
        {
            global::LanbeLia.Controls.MainForm.BuildToolbarImageLists();
            var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.AdminDatabase, "SERVER1", "Admin", "user", "password");
            ApplicationGlobal.AdministrationSettings = new AdministrationSettings(dbInfo);
            ApplicationGlobal.TableInformationDictionary.Clear();
            ApplicationGlobal.TableViewInformationManager = new TableViewInformationManager();
            var users = new TableInformation(null, "Users", "id", typeof(int), "userName", string.Empty, dbInfo, "User");
            var audit = new TableInformation(null, "Audit", "id", typeof(long), "auditDateTime", string.Empty, dbInfo, "Audit");
            ApplicationGlobal.TableInformationDictionary["Users"] = users;
            ApplicationGlobal.TableInformationDictionary["Audit"] = audit;
            ApplicationGlobal.TableViewInformationManager.Add(users);
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                        form.Close();
                };
                timer.Start();
                CommonFolderDialog.ShowCommonFolderDialog();
            }
            Assert.Same(users, ApplicationGlobal.TableInformationDictionary["Users"]);
            Assert.Same(audit, ApplicationGlobal.TableInformationDictionary["Audit"]);
            Assert.NotNull(ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("Users"));
            Assert.False(ApplicationGlobal.TableInformationDictionary.ContainsKey("SharedProgramFolder"));
        }
    }
}
