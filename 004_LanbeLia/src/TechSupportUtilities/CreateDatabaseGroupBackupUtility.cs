/*
 * Opens the BackupAllDatabases dialog for the application database settings' DbInfo with its flag
 * argument set to true, and disposes the dialog once its modal session ends.
 */
using LanbeLia.Database;
using LanbeLia.Settings;

namespace LanbeLia.TechSupportUtilities
{
    public class CreateDatabaseGroupBackupUtility : Utility
    {
        public override string Name
        {
            get { return "Create Database Group Backup"; }
        }

        public CreateDatabaseGroupBackupUtility()
        {
        }

        public override void Run()
        {
            using (BackupAllDatabases bad = new BackupAllDatabases(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, true))
            {
                bad.ShowDialog();
            }
        }
    }
}
