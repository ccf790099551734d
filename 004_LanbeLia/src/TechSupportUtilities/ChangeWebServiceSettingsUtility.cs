/*
 * Tech-support utility whose Run shows the WebServiceSettings form as a modal dialog. The using
 * block disposes the form when ShowDialog returns, so every run starts with a new instance.
 */
using LanbeLia.Dialog.Internal;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ChangeWebServiceSettingsUtility : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Change Web Service Settings";
            }
        }

        #endregion

        #region Methods

        public override void Run()
        {
            using (var form = new WebServiceSettings()) {
                form.ShowDialog();
            }
        } //Run

        #endregion
    }
}
