/*
 * Switches the shared setting that disables checking the network for program updates. It reloads
 * the administration settings and reads the flag's current value. It then asks whether to move to
 * the opposite state, saves the change, and tells the user to restart all applications. Any load
 * or save failure is shown as an error and ends the utility.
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
	public class ToggleDisableCheckForUpdateOnNetwork : Utility
	{
		public override string Name
		{
			get { return "Toggle 'Disable Check For Network Updates'"; }
		}

        public ToggleDisableCheckForUpdateOnNetwork()
		{
		}

		public override void Run()
		{
			// The settings object must exist before Load or any flag is touched.
			if(ApplicationGlobal.AdministrationSettings == null)
			{
				BMessageBox.Show("Cannot run utility because somehow no AdministrationSettings object is currently loaded!",
					"Error Running Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				// Settings are reloaded just before the flag is read, so the chosen direction
				// follows what Load brings in.
				BaseSettingsManager.Load(ApplicationGlobal.AdministrationSettings);
			}
			catch(Exception exp)
			{
				MiscTools.DisplayError(new ErrorCode(exp), false, false);
				return;
			}


			DialogResult result;
			// A true value means checking is off, so this branch turns it on and returns, and the
			// code below only handles turning it off.
			if(ApplicationGlobal.AdministrationSettings.DisableCheckForUpdateOnNetwork)
			{
				result = BMessageBox.Show(@"Checking network for program updates is currently *DISABLED*.  Running this utility will enable checking for and running program updates on the network FOR ALL APPLICATIONS." +
				   "\n\nAre you sure you wish to continue?",
				   "Turn Checking For Network Program Updates On", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(result != DialogResult.Yes)
				{
					return;
				}

				// The flag changes in memory first and is then saved. A failed save shows the
				// error and stops before the restart notice.
				ApplicationGlobal.AdministrationSettings.DisableCheckForUpdateOnNetwork = false;
				try
				{
					BaseSettingsManager.Save(ApplicationGlobal.AdministrationSettings);
				}
				catch(Exception exp)
				{
					MiscTools.DisplayError(new ErrorCode(exp), false, false);
					return;
				}
                BMessageBox.Show("Checking for network program updates enabled.  You must restart all applications for this change to take affect.",
					"Toggle Check For Network Program Updates.", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			result = BMessageBox.Show(@"Checking for network program updates is currently enabled.  Running this utility will *DISABLE* checking for and running program updates on the network FOR ALL APPLICATIONS." +
			   "\n\nAre you sure you wish to continue?",
			   "Turn Checking For Network Program Updates *OFF*", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result != DialogResult.Yes)
			{
				return;
			}

			ApplicationGlobal.AdministrationSettings.DisableCheckForUpdateOnNetwork = true;
			try
			{
				BaseSettingsManager.Save(ApplicationGlobal.AdministrationSettings);
			}
			catch(Exception exp)
			{
				MiscTools.DisplayError(new ErrorCode(exp), false, false);
				return;
			}
			// After a successful save, the main form is told to refresh for the current shared
			// database group before the restart notice appears.
			ApplicationGlobal.MainForm.UpdateAfterDatabaseChanges(true, ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
            BMessageBox.Show("Checking for network program updates *DISABLED*.  You must restart all applications for this change to take affect.",
				"Toggle Check For Network Program Updates.", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
