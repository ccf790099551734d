/*
 * Toggles SuppressAttachmentWarnings in the shared application database settings. Run reloads the
 * settings, shows the current value as ON or OFF and asks whether to proceed. On Yes it inverts
 * the flag, saves it, and finally shows the value now held in memory.
 */
using MelveTor;
using System;
using System.Windows.Forms;
using MelveTor.Settings;
using MelveTor.Tools;
using LanbeLia.Tools;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ToggleShowAttachmentWarning : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Toggle Suppress Attachment Warnings";
            }
        }

        #endregion

        #region Methods

        public ToggleShowAttachmentWarning()
        {
        }

        public override void Run()
        {
            BaseSettingsManager.Load(Settings.ApplicationGlobal.ApplicationDatabaseSettings);

            // True is shown as ON and false as OFF. The question does not name a target value, so
            // Yes always means the opposite of the state shown.
            DialogResult result = BMessageBox.Show( "This utility will toggle whether or not warnings will be suppressed when viewing attachments in an external viewer.\n\n" +
                                                    "This flag is currently set to: " + (Settings.ApplicationGlobal.ApplicationDatabaseSettings.SuppressAttachmentWarnings ? "ON" : "OFF"),
                                                    "Toggle Suppress Attachment Warnings", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes) {
                return;
            }

            // The flag is flipped in memory; the Save below persists the shared settings object.
            Settings.ApplicationGlobal.ApplicationDatabaseSettings.SuppressAttachmentWarnings = !Settings.ApplicationGlobal.ApplicationDatabaseSettings.SuppressAttachmentWarnings;

            try {
                BaseSettingsManager.Save(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
            } catch (Exception ex) {
                // ExceptionTools.GetErrorCode turns the exception into the error code that
                // MiscTools.DisplayError shows.
                MiscTools.DisplayError(ExceptionTools.GetErrorCode(ex, true), false, false);
            }

            BMessageBox.Show("The suppress attachments warning messages flag has been set to: " + (Settings.ApplicationGlobal.ApplicationDatabaseSettings.SuppressAttachmentWarnings ? "ON" : "OFF") + ".", "Toggle Suppress Attachment Warnings.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
