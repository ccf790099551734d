/*
 * Toggles the SkipInternalMachineEmailCheck flag in the application database settings after
 * showing its current value and asking for a Yes/No confirmation. The settings are loaded first,
 * the flag is flipped in memory and then saved through BaseSettingsManager. A save error is shown
 * to the user through DisplayError instead of being thrown.
 */
using LanbeLia.Settings;
using MelveTor.Settings;
using System.Windows.Forms;
using MelveTor.Tools;
using LanbeLia.Tools;

namespace LanbeLia.TechSupportUtilities
{
    public class DisableBRALANORMachineEmailCheck : Utility
    {
        public override string Name
        {
            get { return "Disable BRALANOR Machine Email Check"; }
        }

        public DisableBRALANORMachineEmailCheck()
        {
        }

        public override void Run()
        {
            // Reloading before the prompt makes both the ON/OFF text and the toggle start from the
            // stored value; e.g. stored true shows ON, and answering Yes saves false.
            BaseSettingsManager.Load(ApplicationGlobal.ApplicationDatabaseSettings);
                        
            DialogResult res = UserInterface.BMessageBox.Show("This utility will toggle whether or not BS&A Machines will be allowed to send emails using this database.\n\nThis flag is currently set to: " + (ApplicationGlobal.ApplicationDatabaseSettings.SkipInternalMachineEmailCheck ? "ON" : "OFF"),
                "Toggle BS&A Machine Email Check", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (res != DialogResult.Yes) return;

            // Toggle flag
            ApplicationGlobal.ApplicationDatabaseSettings.SkipInternalMachineEmailCheck = !ApplicationGlobal.ApplicationDatabaseSettings.SkipInternalMachineEmailCheck;

            // Save settings
            try
            {
                BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
            }
            catch (System.Exception ex)
            {
                MiscTools.DisplayError(ExceptionTools.GetErrorCode(ex, true), false);
            }

            UserInterface.BMessageBox.Show("Sending external emails has been successfully enabled.", "Enable External Emails.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
