/*
 * Shows the tech-support audit list in a modal form; Run blocks until the user closes it, and the
 * using block then disposes the form.
 */
using System.Collections.Generic;

namespace LanbeLia.TechSupportUtilities
{
    public class ViewAuditList : Utility
    {
        public override string Name
        {
            get
            {
                return "View Tech. Support Audit List";
            }
        }

        public ViewAuditList()
        {
        }

        public override void Run()
        {
            using (UtilityAuditListForm aFrm = new UtilityAuditListForm())
            {
                aFrm.ShowDialog();
            }
        }
    }
}
