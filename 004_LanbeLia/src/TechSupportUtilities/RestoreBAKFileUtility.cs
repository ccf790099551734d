/*
 * Starts a .BAK file restore by casting the application's main form to MainForm and calling its
 * RestoreDatabase with true; no confirmation or license check happens here.
 */
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Settings;

namespace LanbeLia.TechSupportUtilities
{
    public class RestoreBAKFileUtility : Utility
    {
        public override string Name
        {
            get { return "Restore .BAK file"; }
        }

        public RestoreBAKFileUtility()
        {
        }

        public override void Run()
        {
            MainForm mf = ApplicationGlobal.MainForm as MainForm;
            mf.RestoreDatabase(true);
        }
    }
}
