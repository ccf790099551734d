/*
 * Tech-support utility whose Run opens EnterpriseAdminsForm as a modal dialog. The using block
 * disposes the form once ShowDialog returns, so each run builds its own instance.
 */
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class DisplayEnterpriseAdmins : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Display Enterprise Admins";
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
            using (var form = new EnterpriseAdminsForm()) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
