/*
 * Shows the email queue form modally. Any exception thrown while building or showing it is
 * reported in an error box with details instead of leaving Run.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Dialog.Internal.Email;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ShowEmailQueueForm : Utility
    {
        public override string Name
        {
            get
            {
                return "Show Email Queue";
            }
        }

        public override void Run()
        {
            try {
                var form = new BRALANOREmailQueueAllApps();
                using (form) {
                    form.ShowDialog();
                }
            } catch (Exception ex) {
                // This catch covers both the constructor and ShowDialog, because both sit inside
                // the same try.
                BMessageBoxWithDetails.Show("An excpetion was encountered while displaying the email queue", "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
