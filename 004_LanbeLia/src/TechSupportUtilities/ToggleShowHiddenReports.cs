/*
 * Turns on the session-wide ShowHiddenReports flag in ApplicationGlobal and tells the user that
 * hidden reports stay visible until the program closes. Run always assigns true, so repeated runs
 * keep it on, and nothing is written to settings storage.
 */
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class ToggleShowHiddenReports : Utility
    {
        #region Properties

        public override string Name
        {
            get
            {
                return "Toggle Show Hidden Reports";
            }
        }

        #endregion

        #region Methods

        public ToggleShowHiddenReports()
        {
        }

        public override void Run()
        {
            ApplicationGlobal.ShowHiddenReports = true;
            BMessageBox.Show("Showing hidden reports is now enabled.  Hidden reports will be shown in the report manager until the program is closed.", "Show Hidden Reports", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

        }

        #endregion
    }
}
