/*
 * Tech-support utility that opens GetSatisfactionApiTestForm modally for the user currently held
 * in ApplicationGlobal.User. The using block disposes the form when the dialog closes, so each run
 * starts with a fresh form.
 */
using LanbeLia.GetSatisfaction.Dialogs;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class GetSatisfactionApiTestUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Verify GS API Call";
            }
        }

        #endregion

        #region Methods

        public GetSatisfactionApiTestUtility()
        {
        }

        public override void Run()
        {
            using (var form = new GetSatisfactionApiTestForm(ApplicationGlobal.User)) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
