/*
 * Turns on the static EnableExternalEmailSending flag after a Yes/No confirmation and then reports
 * success; any answer other than Yes returns before anything changes.
 */
using MelveTor.Tools;
using System.Windows.Forms;

namespace LanbeLia.TechSupportUtilities
{
    /// <summary>
    /// Utility that allows this app session to send external emails for testing purposes.
    /// </summary>
    public class EnableSendingExternalEmailsUtility : Utility
    {
        public override string Name
        {
            get { return "Enable Sending External Emails"; }
        }

        public EnableSendingExternalEmailsUtility()
        {
        }

        public override void Run()
        {
            DialogResult res = UserInterface.BMessageBox.Show("This utility will enable this session of the application to send external emails.\n\nAre you sure you wish to continue?",
                "Enable External Emails", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Nothing is written to settings here; the change lives only in that static value for
            // the rest of this process.
            if (res != DialogResult.Yes) return;

            // Turn flag on
            BRALANOREmailTools.EnableExternalEmailSending = true;

            UserInterface.BMessageBox.Show("Sending external emails has been successfully enabled.", "Enable External Emails.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
