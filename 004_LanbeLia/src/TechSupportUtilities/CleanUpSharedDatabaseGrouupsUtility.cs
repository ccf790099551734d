using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.DataSets;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.SharedDataBaseGroups;

namespace LanbeLia.TechSupportUtilities
{
    /// <summary>
    /// Utility that removes every unreachable linked database from every shared database group on
    /// the admin server.
    /// </summary>
    public class CleanUpSharedDatabaseGrouupsUtility : Utility
    {
        public override string Name
        {
            get { return "Clean Up Shared Database Groups"; }
        }

        private volatile bool _saveFailed;

        public CleanUpSharedDatabaseGrouupsUtility()
        {
        }

        public override void Run()
        {
            // Deleted rows cannot be recovered, so the user has to tick a checkbox as well as
            // press Yes.
            DialogResult res =
                BMessageBox.ShowCheckBoxConfirmation(
                    "This utility will examine all of the databases specified in all shared database groups on this server.  Any databases that cannot be connected to will be removed from the group.  Once this utility is run - the changes cannot be undone.\n\nAre you sure you wish to continue?",
                    "Clean Up Shared Database Grous", "Yes, I wish to remove all invalid databases from all shared database groups.");

            if (res != DialogResult.Yes) return;

            _saveFailed = false;

            using(ProgressDialog pd = new ProgressDialog("Cleaning Shared Database Groups...", "Cleaning Shared Database Groups"))
            {
                pd.BackgroundWorker.DoWork+=new DoWorkEventHandler(BackgroundWorker_DoWork);

                // ShowDialog blocks until the background work in BackgroundWorker_DoWork has
                // finished.
                pd.ShowDialog();

                if (_saveFailed)
                    BMessageBox.ShowInformation("Utility failed. No changes were saved.");
                else
                    BMessageBox.ShowInformation("Utility Successfully Completed.");

                // Reload
                ApplicationGlobal.ApplicationDatabaseSettings.LoadSharedDBsForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);                
            }
        }

        /// <summary>
        /// Runs on the progress dialog's background thread. Every group is loaded, probed and saved
        /// again within a single transaction.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Now this is typically a risky operation, since it can modify the properties of the ApplicationDatabaseSettings object that may have temporarily been modified
            // We are assuming these values (ONLY) are *not* being kept at the time this is running though
            // There is no other good way to handle this right now
            
            SharedDBGroupsManager cgm = new SharedDBGroupsManager(ApplicationGlobal.AdministrationSettings.DbInfo);
            cgm.LoadSharedDBGroups();

            // Loop over all shared database groups
            foreach(SharedDBGroupsDataSet.SharedDatabaseGroupsRow row in cgm.DataSet.SharedDatabaseGroups)
            {
                // The rows are copied into an array first, so calling Delete inside the loop does
                // not change the collection being walked.
                SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] dbChildRows = row.GetSharedDatabaseGroupDetailsRows();
                
                foreach(SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow dbChildRow in dbChildRows)
                {
                    // Make sure we don't try and hit non-linked databases as they are special SQLite configs which probably won't hit
                    if(dbChildRow.isLinked != 0)
                    {
                        DatabaseConnectionInformation ci = dbChildRow.DbConnectionInfo;

                        // Try and connect to database
                        try
                        {
                            // The 10-second timeout keeps a dead server from holding up the loop.
                            // Any failure to open the connection, of any kind, counts as
                            // unreachable.
                            using(LorreviaConnection conn2 = new LorreviaConnection(ci.DBType, ci.ConnectionString + "; Connect Timeout = 10;"))
                            {
                                conn2.Open();

                                conn2.Close();
                            }
                        }
                        catch
                        {
                            // Remove row
                            dbChildRow.Delete();
                        }
                    }
                }
            }
            
            // Save
            LorreviaProvider prov = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DBType);
            using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
            {
                conn.Open();

                IDbTransaction trans = conn.BeginTransaction();

                try
                {
                    // Note this could very well lead to database not found errors with this loop next time - should eventually find a built in way to cancle this
                    ErrorCode code = cgm.SaveSharedDBGroups(conn, trans);

                    // If the save reports failure, the whole transaction is rolled back, so no
                    // group is changed.
                    if (!code.Success)
                    {
                        trans.Rollback();
                        _saveFailed = true;
                        return;
                    }

                    trans.Commit();
                }
                catch (Exception)
                {
                    // Exceptions are recorded after the rollback, so the caller reports the
                    // failure.
                    trans.Rollback();
                    _saveFailed = true;
                }
            }
        }
    }
}
