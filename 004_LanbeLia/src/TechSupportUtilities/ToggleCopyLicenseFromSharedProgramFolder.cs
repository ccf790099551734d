/*
 * Toggles CopyLicenseFileFromSharedProgramFolder in the shared administration settings, which the
 * prompts say applies to all applications. Run stops if the settings object is missing, then
 * reloads it from storage. It asks for Yes/No confirmation worded for the current value and flips
 * the flag in memory. A single save after both branches stores the change. Load and save errors go
 * through MiscTools.DisplayError, and a No answer returns before anything changes.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Tools;
using LanbeLia.UserInterface;


namespace LanbeLia.TechSupportUtilities
{
    public class ToggleCopyLicenseFromSharedProgramFolder : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Toggle 'Copy license files from shared program folder during program startup'";
            }
        }

        #endregion

        #region Methods

        public ToggleCopyLicenseFromSharedProgramFolder()
        {
        }

        public override void Run()
        {
            // This guard comes first because every later step reads or writes this shared object.
            if (Settings.ApplicationGlobal.AdministrationSettings == null) {
                BMessageBox.Show("Cannot run utility because AdministrationSettings object is not currently loaded!", "Error Running Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Attempt to load the setting and fail out if it cannot
            try {
                // Reloading here makes the prompt and the flip use the stored value rather than
                // whatever the object held before.
                MelveTor.Settings.BaseSettingsManager.Load(Settings.ApplicationGlobal.AdministrationSettings);
            } catch (Exception ex) {
                MiscTools.DisplayError(new MelveTor.ErrorCode(ex), false, false);
                return;
            }

            if (!Settings.ApplicationGlobal.AdministrationSettings.CopyLicenseFileFromSharedProgramFolder) {
                DialogResult result = BMessageBox.Show("Copy license file logic is currently *DISABLED*.  Running this utility will *ENABLE* license file copy logic FOR ALL APPLICATIONS.\n\nAre you sure you wish to continue?", "Turn Program Updates On", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) {
                    return;
                }
                // Only the in-memory object changes here; storage is written by the one Save that
                // follows the if/else.
                Settings.ApplicationGlobal.AdministrationSettings.CopyLicenseFileFromSharedProgramFolder = true;
            } else {
                DialogResult result = BMessageBox.Show("Copy License files logic is currently *ENABLED*.  Running this utility will *DISABLE* license file copy logic FOR ALL APPLICATIONS.\n\nAre you sure you wish to continue?", "Turn Program Updates *OFF*", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) {
                    return;
                }
                Settings.ApplicationGlobal.AdministrationSettings.CopyLicenseFileFromSharedProgramFolder = false;
            }

            // This save is shared by both branches. On failure the error is shown, and Run ends
            // either way, with no success message on either path.
            try {
                MelveTor.Settings.BaseSettingsManager.Save(Settings.ApplicationGlobal.AdministrationSettings);
            } catch (Exception ex) {
                MiscTools.DisplayError(new MelveTor.ErrorCode(ex), false, false);
            }
        }

        #endregion
    }
}
