using LanbeLia.Settings;
using LanbeLia.UserInterface;
using System.Windows.Forms;

namespace LanbeLia.TechSupportUtilities
{
    /// <summary>
    /// Utility that shows the generic database backup and restore option for the rest of this
    /// session.
    /// </summary>
    public class EnableGenericBackupUtility : Utility
    {
        public override string Name
        {
            get { return "Enable Generic Database Backup"; }
        }

        public EnableGenericBackupUtility()
        {
        }

        public override void Run()
        {
            DialogResult res = BMessageBox.ShowYesNoQuestion("This utility will enable the ability to create generic database backups until the application is restarted. Are you sure you wish to continue?", "Enable Generic Backup");

            if (res != DialogResult.Yes) return;

            // This constant will now be true until the app is restarted or until the constant is reinstantiated
            ApplicationGlobal.ApplicationConstants.ShowGenericDatabaseBackupRestoreOption = true;
        }
    }
}
