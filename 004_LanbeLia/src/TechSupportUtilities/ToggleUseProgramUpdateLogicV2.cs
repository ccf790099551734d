/*
 * Flips UseProgramUpdateLogicV2 in the shared administration settings. Run reloads the settings,
 * asks a Yes/No question worded from the current value, inverts the flag, saves, and reports the
 * new state. A failed load or save shows a generic error box and ends Run before the final
 * message.
 */
using System.Windows.Forms;
using MelveTor.Settings;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ToggleUseProgramUpdateLogicV2 : Utility
    {
        /// <inheritdoc />
        public override string Name
        {
            get
            {
                return "Toggle Use Program Update Logic v2.0";
            }
        }

        /// <inheritdoc />
        public override void Run()
        {
            try {
                BaseSettingsManager.Load(ApplicationGlobal.AdministrationSettings);
            } catch {
                BMessageBox.Show("Failed to load settings. Utility did not run successfully.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only No returns here. When the flag is true the prompt offers to disable it; when it
            // is false, to enable it.
            if (BMessageBox.Show($"This will {(ApplicationGlobal.AdministrationSettings.UseProgramUpdateLogicV2 ? "disable" : "enable")} the new method to use progam update logic v2.0. {(ApplicationGlobal.AdministrationSettings.UseProgramUpdateLogicV2 ? "Disable" : "Enable")} the new update method?", Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                return;
            }

            // The flag is inverted rather than set to a fixed value, so the outcome depends on
            // what Load read.
            ApplicationGlobal.AdministrationSettings.UseProgramUpdateLogicV2 = !ApplicationGlobal.AdministrationSettings.UseProgramUpdateLogicV2;

            try {
                BaseSettingsManager.Save(ApplicationGlobal.AdministrationSettings);
            } catch {
                BMessageBox.Show("Failed to save settings. Utility did not run successfully.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The flag is read after the flip, so a flag that started true now reports "disabled".
            BMessageBox.Show($"New method to run program updates v2 has been {(ApplicationGlobal.AdministrationSettings.UseProgramUpdateLogicV2 ? "enabled" : "disabled")}.", Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
