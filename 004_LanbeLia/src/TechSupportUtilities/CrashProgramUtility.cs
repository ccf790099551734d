/*
 * Lets tech support deliberately crash the running application to show what a crash bug does. It
 * asks for a checkbox confirmation first, and it throws an unhandled exception only after the user
 * answers Yes.
 */
using System.Windows.Forms;
using System.Data;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using LanbeLia.Settings;
using MelveTor.Settings;
using LanbeLia.UserInterface;
using MelveTor.Tools;

namespace LanbeLia.TechSupportUtilities
{
    public class CrashProgramUtility: Utility
    {
        public override string Name
        {
            get
            {
                return "Crash The Program";
            }
        }

        public CrashProgramUtility()
        {
        }

        public override void Run()
        {
            DialogResult d_result = BMessageBox.ShowCheckBoxConfirmation("***WARNING*** This utility will crash the application.  This is to demonstrate what happens when a crash bug is hit.  If you run this, any unsaved data will be lost.  Are you sure you wish to continue?",
                "Crash Program Utility", "I wish to crash the program");
            // Any answer other than Yes, including closing the dialog, returns before the crashing
            // line is reached.
            if (d_result != DialogResult.Yes)
            {
                return;
            }

            DataTable tbl = null;
            // Reading Rows from the null table throws a NullReferenceException, and that exception
            // is the crash; the assigned count is never used.
            int ci_crashProgram = tbl.Rows.Count;
        }
    }
}
