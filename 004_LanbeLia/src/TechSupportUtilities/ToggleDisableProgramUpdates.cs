/*
 * Switches the shared setting that disables program updates. It reloads the administration
 * settings, reads the flag, and confirms a move to the opposite state. Turning updates off also
 * offers to switch the update notification display setting, and both values go out in a single
 * Save. After each successful save, the main form is refreshed for the current group and a restart
 * notice is shown. A load or save failure is shown as an error and ends the utility.
 */
using System;
using System.Windows.Forms;

using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Settings;

namespace LanbeLia.TechSupportUtilities
{
	public class ToggleDisableProgramUpdates : Utility
	{
		public override string Name
		{
			get { return "Toggle 'Disable Program Updates'"; }
		}

        public ToggleDisableProgramUpdates()
		{
		}

		public override void Run()
		{
			if(ApplicationGlobal.AdministrationSettings == null)
			{
				BMessageBox.Show("Cannot run utility because somehow no AdministrationSettings object is currently loaded!",
					"Error Running Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				// Settings are reloaded first, so the flag tested below reflects what Load brings
				// in.
				BaseSettingsManager.Load(ApplicationGlobal.AdministrationSettings);
			}
			catch(Exception exp)
			{
				MiscTools.DisplayError(new ErrorCode(exp), false, false);
				return;
			}
			DialogResult result;
			// True means updates are off, so this branch turns them back on and returns.
			// Everything after this block handles turning them off.
			if(ApplicationGlobal.AdministrationSettings.DisableProgramUpdates)
			{
				result = BMessageBox.Show(@"Program updates are currently *DISABLED*.  Running this utility will enable downloading and running program updates FOR ALL APPLICATIONS." +
				   "\n\nAre you sure you wish to continue?",
				   "Turn Program Updates On", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(result != DialogResult.Yes)
				{
					return;
				}

				// If the save fails, the error is shown and the method returns before the refresh
				// and the restart notice.
				ApplicationGlobal.AdministrationSettings.DisableProgramUpdates = false;
				try
				{
					BaseSettingsManager.Save(ApplicationGlobal.AdministrationSettings);
				}
				catch(Exception exp)
				{
					MiscTools.DisplayError(new ErrorCode(exp), false, false);
					return;
				}
				ApplicationGlobal.MainForm.UpdateAfterDatabaseChanges(true, ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);

                BMessageBox.Show("Program updates enabled.  You must restart all applications for this change to take affect.",
					"Toggle Program Updates.", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;

			}

			result = BMessageBox.Show(@"Program updates are currently enabled.  Running this utility will *DISABLE* downloading and running program updates FOR ALL APPLICATIONS." +
			   "\n\nAre you sure you wish to continue?",
			   "Turn Program Updates *OFF*", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result != DialogResult.Yes)
			{
				return;
			}

			// The prompt text follows the current DisableProgramUpdatesDisplay value. True gives
			// the "enable it" wording, and false gives the "disable it" wording.
			string displayNoti = "Displaying the program update notification globe is currently disabled.\r\n\r\nDo you wish to enable it?";
			if(!ApplicationGlobal.AdministrationSettings.DisableProgramUpdatesDisplay)
			{
				displayNoti = "Displaying the program update notification globe is currently enable.\r\n\r\nDo you wish to disable it?";
			}
			result = BMessageBox.Show(displayNoti, "Program Update Notification Display", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result == DialogResult.Yes)
			{
				// Yes inverts the display flag. For example, true becomes false, so the display is
				// enabled even while updates themselves are being disabled.
				ApplicationGlobal.AdministrationSettings.DisableProgramUpdatesDisplay = !ApplicationGlobal.AdministrationSettings.DisableProgramUpdatesDisplay;
			}

			// Both flags are saved together, so a failed save applies neither change to the stored
			// settings.
			ApplicationGlobal.AdministrationSettings.DisableProgramUpdates = true;
			try
			{
				BaseSettingsManager.Save(ApplicationGlobal.AdministrationSettings);
			}
			catch(Exception exp)
			{
				MiscTools.DisplayError(new ErrorCode(exp), false, false);
				return;
			}
			ApplicationGlobal.MainForm.UpdateAfterDatabaseChanges(true, ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
            BMessageBox.Show("Program updates *DISABLED*.  You must restart all applications for this change to take affect.",
				"Toggle Program Updates.", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
