/*
 * Switches the loaded license between Internal and Workstation after a Yes/No confirmation whose
 * wording depends on the current type. Every non-Internal type takes the second branch and becomes
 * Internal, while Internal always becomes Workstation. After a confirmed change the main form is
 * refreshed with the current shared group name, and a message names the new type. Answering
 * anything other than Yes leaves the license untouched.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;

namespace LanbeLia.TechSupportUtilities
{
    public class ToggleInternalLicenseUtility : Utility
    {
        public override string Name
        {
            get { return "Toggle Internal License"; }
        }

        public ToggleInternalLicenseUtility()
        {
        }

        public override void Run()
        {
            // A null license stops the utility with an error, since both branches read and write
            // LicenseType.
            if (ApplicationGlobal.License == null)
            {
                BMessageBox.Show("Cannot run utility because somehow no license is currently loaded!", "Error Running Utility",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            if (ApplicationGlobal.License.LicenseType == LicenseType.Internal)
            {
                DialogResult res = BMessageBox.Show(
                    "The current license type is set to INTERNAL, running this will temporarily set it to *NOT* be internal.\n\nAre you sure you wish to continue?",
                    "Turn Internal License *OFF*",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (res != DialogResult.Yes) return;

                // Only the in-memory license object is changed, and this method calls no save,
                // which is what the prompt's word "temporarily" describes.
                ApplicationGlobal.License.LicenseType = LicenseType.Workstation;

                // The refresh runs after the type change so the main form reads the new license
                // type.
                ApplicationGlobal.MainForm.UpdateAfterDatabaseChanges(true, ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);

                BMessageBox.Show("License type changed to WORKSTATION (not internal).", "Toggle License Type.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DialogResult res = BMessageBox.Show(
                    "The current license type is set to *NOT* internal, running this will temporarily set it as INTERNAL.\n\nAre you sure you wish to continue?",
                    "Turn Internal License *ON*",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (res != DialogResult.Yes) return;

                ApplicationGlobal.License.LicenseType = LicenseType.Internal;

                ApplicationGlobal.MainForm.UpdateAfterDatabaseChanges(true, ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
                
                BMessageBox.Show("License type changed to INTERNAL.", "Toggle License Type.", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
    }
}
