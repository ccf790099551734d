/*
 * Flips the user-level setting that controls whether the internal license flag appears on the
 * status bar, then refreshes the main form. The settings are reloaded just before the flip so the
 * saved value is the opposite of what was stored.
 */
using System.Windows.Forms;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ShowHideInternalLicenseFlagUtility : Utility
    {
        public override string Name
        {
            get { return "Toggle Internal License Status Bar Message"; }
        }

        public ShowHideInternalLicenseFlagUtility()
        {
        }

        public override void Run()
        {
            // A null license stops the utility with an error before any setting is touched.
            if (ApplicationGlobal.License == null)
            {
                BMessageBox.Show("Cannot run utility because somehow no license is currently loaded!", "Error Running Utility",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Load current settings once again
            MelveTor.Settings.BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);

            ApplicationGlobal.UserApplicationSettings.ShowInternalLicenseFlagOnStatusBar =
                !ApplicationGlobal.UserApplicationSettings.ShowInternalLicenseFlagOnStatusBar;

            // Exceptions from Load or Save are not caught here and propagate to the caller.
            MelveTor.Settings.BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
            
            // Refresh main form's status bar
            ApplicationGlobal.MainForm.UpdateAfterDatabaseChanges(true, ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
        }
    }
}
