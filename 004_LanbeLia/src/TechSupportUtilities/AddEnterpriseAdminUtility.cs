/*
 * Tech-support utility whose Run opens AddEnterpriseAdminForm as a modal dialog. The using block
 * disposes the form once ShowDialog returns, so each run builds a fresh form.
 */
using LanbeLia.Dialog.Internal;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class AddEnterpriseAdminUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Add Enterprise Admin";
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
            using (var form = new AddEnterpriseAdminForm()) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
