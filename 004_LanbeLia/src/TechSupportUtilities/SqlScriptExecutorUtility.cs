/*
 * Opens the SQL script executor form modally; Run only creates the form, waits for ShowDialog to
 * return and disposes it at the end of the using block.
 */
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;

namespace LanbeLia.TechSupportUtilities
{
    public class SqlScriptExecutorUtility : Utility
    {
        public override string Name
        {
            get { return "SQL Script Executor"; }
        }

        public SqlScriptExecutorUtility()
        {
        }

        public override void Run()
        {
            using(SqlScriptExecutorUtilityForm f = new SqlScriptExecutorUtilityForm())
            {
                f.ShowDialog();
            }
        }
    }
}
