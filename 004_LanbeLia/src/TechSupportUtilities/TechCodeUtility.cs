/*
 * Tech-support utility whose Run opens GetCurrentTechPasswordForm as a modal dialog. The using
 * block disposes the form once ShowDialog returns, so each run builds a fresh form.
 */
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class TechCodeUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Get Tech Code";
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
            using (var form = new GetCurrentTechPasswordForm()) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
