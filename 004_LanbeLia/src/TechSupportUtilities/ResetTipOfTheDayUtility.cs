/*
 * Resets the message center position for the current user by deleting that user's rows for the
 * current application type from the UserLastWebTipIDs table in the administration database. The
 * delete runs only after the checkbox confirmation returns Yes. Any failure opening the connection
 * or running the statement is shown as an error and ends Run before the success message.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using LanbeLia.Tools;
using MelveTor.Data;


namespace LanbeLia.TechSupportUtilities
{
    public class ResetTipOfTheDayUtility : Utility
    {
        public override string Name
        {
            get { return "Reset BS&A Message Center"; }
        }

        public ResetTipOfTheDayUtility()
        {
        }

        public override void Run()
        {
            DialogResult res = BMessageBox.ShowCheckBoxConfirmation(
                "This utility will reset the BS&A Message center position for the current user in this application, marking all messages as unviewed.  The next time the user logs in it will show them the first available message.\n\nAre you sure you wish to continue?",
                "Reset BS&A Message Center", "I wish to reset the BS&A Message Center Settings");

            if (res != DialogResult.Yes) return;

            try
            {
                // Delete records for user in UserLastWebTipIDs table
                using(LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
                {
                    conn.Open();

                    LorreviaProvider prov = conn.Provider;

                    // Each condition is built by the connection's own provider, so the text fits
                    // that database type; joining them with AND removes only rows that match both
                    // the user name and the application type.
                    string where = prov.DelimitEqual("userName", ApplicationGlobal.User.Username) + " AND ";
                    where += prov.DelimitEqual("application", ApplicationGlobal.ApplicationConstants.ApplicationType);

                    // null is passed for the transaction argument, so this single delete runs
                    // outside any transaction.
                    DataTools.ExecuteNonQuery(conn, null, "DELETE FROM UserLastWebTipIDs WHERE " + where);
                }
            }
            catch (Exception ex)
            {
                MiscTools.DisplayError(ExceptionTools.GetErrorCode(ex, true), false);
                return;
            }

            BMessageBox.Show("User's BS&A Message Center Position Successfully Reset.", "BS&A Message Center Position Reset Utility.", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
