/*
 * Shows the MSDTC reinstall/diagnose form modally; Run only creates the form, waits for ShowDialog
 * to return and disposes it at the end of the using block.
 */
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;

namespace LanbeLia.TechSupportUtilities
{
    public class ReinstallMSDTCUtility : Utility
    {
        public override string Name
        {
            get { return "Reinstall/Diagnose MSDTC Service"; }
        }

        public ReinstallMSDTCUtility()
        {
        }

        public override void Run()
        {
            using (ReinstallMSDTCUtilityForm f = new ReinstallMSDTCUtilityForm())
            {
                f.ShowDialog();
            }
        }
    }
}
