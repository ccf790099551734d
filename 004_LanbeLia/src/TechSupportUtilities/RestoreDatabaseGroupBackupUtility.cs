/*
 * Opens the database group backup restore form for the application database settings' DbInfo, but
 * only when a license is loaded and its type is Internal. Because of short-circuit evaluation, a
 * null license is rejected with the same error and is never dereferenced.
 */
using LanbeLia.Database;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;

namespace LanbeLia.TechSupportUtilities
{
    public class RestoreDatabaseGroupBackupUtility : Utility
    {
        public override string Name
        {
            get { return "Restore Database Group Backup"; }
        }

        public RestoreDatabaseGroupBackupUtility()
        {
        }

        public override void Run()
        {
            // Only run for internal
            if (ApplicationGlobal.License == null ||  ApplicationGlobal.License.LicenseType != LicenseType.Internal)
            {
                BMessageBox.ShowError("This utility may only be run with an internal license.");
                return;
            }
            
            using (RestoreDatabaseGroupBackupUtilityForm fm = new RestoreDatabaseGroupBackupUtilityForm(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo))
            {
                fm.ShowDialog();
            }
        }
    }
}
