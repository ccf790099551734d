/*
 * Flips UseNewBralanorOnlineDllCopyingMethod in the shared administration settings. Run reloads
 * the settings, builds a Yes/No prompt whose verbs come from the current value, inverts the flag,
 * saves, and reports the new state. Load and save failures are caught without inspecting the
 * exception, shown in an error box, and end Run.
 */
using System.Windows.Forms;
using MelveTor.Settings;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ToggleNewBralanorOnlineDllCopyingMethod : Utility
    {
        /// <inheritdoc />
        public override string Name
        {
            get
            {
                return "Toggle new BS&A Online DLL Copying Method";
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

            // Only an explicit No returns. The ternaries pick "disable" when the flag is true and
            // "enable" when it is false; for example, a true flag produces "This will disable
            // ...".
            if (BMessageBox.Show($"This will {(ApplicationGlobal.AdministrationSettings.UseNewBralanorOnlineDllCopyingMethod ? "disable" : "enable")} the new method to update BS&A Online DLLs on application startup. {(ApplicationGlobal.AdministrationSettings.UseNewBralanorOnlineDllCopyingMethod ? "Disable" : "Enable")} the new copying method?", Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                return;
            }

            // The flag is inverted rather than set to a constant, so the result always follows
            // from the value Load just read.
            ApplicationGlobal.AdministrationSettings.UseNewBralanorOnlineDllCopyingMethod = !ApplicationGlobal.AdministrationSettings.UseNewBralanorOnlineDllCopyingMethod;

            try {
                BaseSettingsManager.Save(ApplicationGlobal.AdministrationSettings);
            } catch {
                BMessageBox.Show("Failed to save settings. Utility did not run successfully.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The flag is read after the flip, so a flag that started false is reported as
            // "enabled".
            BMessageBox.Show($"New method to update BS&A Online DLLs has been {(ApplicationGlobal.AdministrationSettings.UseNewBralanorOnlineDllCopyingMethod ? "enabled" : "disabled")}.", Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
