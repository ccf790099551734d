/*
 * Flips the stored AllowBarcodeLabelsOnReports flag in the shared application database settings
 * after a Yes/No confirmation. Run stops when no settings object is loaded, then reloads the
 * object from storage so the flip starts from the saved value. It then takes one of two branches
 * based on the current value. Each branch asks first, writes the opposite value, saves, and
 * reports the result. Any load or save exception is shown through MiscTools.DisplayError and ends
 * Run.
 */
using System;
using System.Windows.Forms;
using MelveTor.Settings;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
	public class ToggleAllowBarcodeLabelsOnReports : Utility
	{
		#region Properties

		public override string Name
		{
			get
			{
				return "Toggle 'Allow Barcode Labels On Reports'";
			}
		}

		#endregion

		#region Methods

		public ToggleAllowBarcodeLabelsOnReports()
		{
		}

		public override void Run()
		{
            // This check comes before Load because Load and every later step dereference this
            // shared object.
            if (Settings.ApplicationGlobal.ApplicationDatabaseSettings == null) {
                BMessageBox.Show("Cannot run utility because somehow no ApplicationDatabaseSettings object is currently loaded!", "Error Running Utility", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Attempt to load the setting and fail out if it cannot
            try {
                // Reloading here means the branch below reads the value just loaded, not one left
                // in memory by earlier edits.
                BaseSettingsManager.Load(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
            } catch (Exception ex) {
                MiscTools.DisplayError(new MelveTor.ErrorCode(ex), false, false);
                return;
            }

            // When the flag is true, this branch stores false. Only this branch also refreshes the
            // main form after saving.
            if (Settings.ApplicationGlobal.ApplicationDatabaseSettings.AllowBarcodeLabelsOnReports) {
                DialogResult result = BMessageBox.Show("Usage of barcode labels on reports is currently *DISABLED*.  Running this utility will enable using labels with the barcode font 'C128P24DhTt'.\n\nAre you sure you wish to continue?", "Toggle 'Allow Barcode Labels On Reports'", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes returns before anything has been changed, so the flag
                // and storage stay as they were.
                if (result != DialogResult.Yes) {
                    return;
                }
                Settings.ApplicationGlobal.ApplicationDatabaseSettings.AllowBarcodeLabelsOnReports = false;
                try {
                    BaseSettingsManager.Save(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                } catch (Exception ex) {
                    MiscTools.DisplayError(new MelveTor.ErrorCode(ex), false, false);
                    return;
                }
                // The refresh receives the current shared group name, taken from the same settings
                // object that was just saved.
                Settings.ApplicationGlobal.MainForm.UpdateAfterDatabaseChanges(true, Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
                BMessageBox.Show("Usage of barcode labels on reports enabled.", "Toggle 'Allow Barcode Labels On Reports'", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } else {
                DialogResult result = BMessageBox.Show("Usage of barcode labels on reports are currently enabled.  Running this utility will *DISABLE* using labels with the barcode font 'C128P24DhTt'.\n\nAre you sure you wish to continue?", "Toggle 'Allow Barcode Labels On Reports'", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) {
                    return;
                }
                // When the flag is false, this branch stores true and then goes straight to its
                // message, without the main-form refresh the other branch does.
                Settings.ApplicationGlobal.ApplicationDatabaseSettings.AllowBarcodeLabelsOnReports = true;
                try {
                    BaseSettingsManager.Save(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                } catch (Exception ex) {
                    MiscTools.DisplayError(new MelveTor.ErrorCode(ex), false, false);
                    return;
                }
                BMessageBox.Show("Usage of barcode labels on reports *DISABLED*.", "Toggle 'Allow Barcode Labels On Reports'", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
			
		}

		#endregion
	}
}
