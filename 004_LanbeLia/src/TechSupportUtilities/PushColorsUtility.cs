/*
 * Tech-support utility whose Run shows UpdateUserColorsUtilityForm as a modal dialog. The using
 * block disposes the form after ShowDialog returns, so every run gets a new one.
 */
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class PushColorsUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Update User Colors";
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
            using (var form = new UpdateUserColorsUtilityForm()) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
