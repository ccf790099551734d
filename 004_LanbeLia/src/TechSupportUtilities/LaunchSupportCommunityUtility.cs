/*
 * Opens the support community popup as a modeless window for the current user, reusing one window
 * across runs while it is still alive.
 */
using LanbeLia.GetSatisfaction.Dialogs;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class LaunchSupportCommunityUtility : Utility
    {
        #region Member Variables

        /// <summary>
        /// Holds the one popup this utility instance shows; it stays null until the first Run.
        /// </summary>
        GetSatisfactionPopupForm popupForm;

        #endregion

        #region Properties

        public override string Name
        {
            get
            {
                return "Visit Online Support Community";
            }
        }

        #endregion

        #region Methods

        public LaunchSupportCommunityUtility()
        {
        }

        public override void Run()
        {
            // A new popup is built only on the first run or after the user closed it. Otherwise
            // the existing window is shown again and brought to the front.
            if (popupForm == null || popupForm.IsDisposed)
            {
                popupForm = new GetSatisfactionPopupForm(ApplicationGlobal.User);
            }

            popupForm.Show();
            popupForm.BringToFront();
        }

        #endregion
    }
}
