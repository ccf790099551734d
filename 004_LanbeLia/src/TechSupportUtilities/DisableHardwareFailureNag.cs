using System.Windows.Forms;
using LanbeLia.Settings;
using MelveTor.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    /// <summary>
    /// Utility that toggles SupressHardwareFailure in the application settings. Re-enabling the
    /// warning needs no confirmation, but disabling it does.
    /// </summary>
    public class DisableHardwareFailureNag : Utility
    {
        public override string Name
        {
            get { return "Enable/Disable Hardware Failure Warning"; }
        }

        public DisableHardwareFailureNag()
        {
        }

        public override void Run()
        {
            // Load settings
            try
            {
                // If loading fails, the utility stops, so stale values are never saved over the
                // stored settings.
                BaseSettingsManager.Load(ApplicationGlobal.ApplicationSettings);
            }
            catch
            {
                BMessageBox.Show("Failed to load settings, utility did not runn successfully.", "Error", MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);

                return;
            }

            // Check to see if they are currently SKIPPING hardware messages.  If so, just re-enable them.
            // Otherise, ask if they are sure they wish to disable this warning.
            // This is done to thwart this utility being run accidentally and not being able to figure out how to get it back to how it was.
            if (ApplicationGlobal.ApplicationSettings.SupressHardwareFailure)
            {
                // This message appears before the save, so it is shown even if the save below
                // fails.
                BMessageBox.Show("Hardware warning enabled", "Warning Enabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ApplicationGlobal.ApplicationSettings.SupressHardwareFailure = false;
            }
            else
            {
                DialogResult res = UserInterface.BMessageBox.ShowCheckBoxConfirmation(
               "This utility will turn off the automatic warning that is shown to users whose hardware does not meet minimum requirements.  It is NOT recommended that this warning be disabled.  Are you sure you wish to continue?",
               "Disable Hardware Warning?", "I wish to disable hardware warnings for this BS&&A application.");

                if (res != DialogResult.Yes) return;

                ApplicationGlobal.ApplicationSettings.SupressHardwareFailure = true;
            }            

            // Save settings
            try
            {
                // A failed save leaves the new value in memory only. It is lost on restart.
                BaseSettingsManager.Save(ApplicationGlobal.ApplicationSettings);
            }
            catch
            {
                BMessageBox.Show("Failed to save settings, utility did not runn successfully.", "Error", MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }
    }
}
