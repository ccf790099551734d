/*
 * Checks that connections to the linked program databases can all be opened inside one transaction
 * scope. It gathers application types from the current shared database group and adds the current
 * application's and the administration program's types. It opens a connection for each inside a
 * ReadCommitted scope with a ten-second timeout, completes the scope, and finally closes whatever
 * was opened. Nothing is read or written; success means only that no exception occurred.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.ProgramLinking;
using MelveTor.Tools;
using MelveTor.Settings;

using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    public class TestMSDTCUtility : Utility
    {
        public override string Name
        {
            get
            {
                return "Test Transactions";
            }
        }

        public TestMSDTCUtility()
        {
        }

        public override void Run()
        {
            // Declared outside the try so the finally block can close connections that were opened
            // before a failure.
            List<LorreviaConnection> lstAppConns = new List<LorreviaConnection>();
            try
            {
                List<ApplicationType> appTypes = new List<ApplicationType>();

                SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] details =
                    ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
                foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in details)
                {
                    // Only rows that are not marked deleted and are flagged as linked contribute a
                    // type.
                    if (row.RowState != DataRowState.Deleted && row.isLinked == 1)
                    {
                        appTypes.Add((ApplicationType)row.application);
                    }
                }

                // The two Contains checks keep each type once, so the current and administration
                // databases are tested even when the group lists neither.
                if (!appTypes.Contains(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType))
                {
                    appTypes.Add(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType);
                }

                if (!appTypes.Contains(ApplicationGlobal.AdministrationSettings.DbInfo.ApplicationType))
                {
                    appTypes.Add(ApplicationGlobal.AdministrationSettings.DbInfo.ApplicationType);
                }

                // TimeSpan(0, 0, 10) is ten seconds. If the scope's transaction aborts, disposing
                // the completed scope throws, and the error ends up in the catch.
                using (TransactionScope mainScope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = new TimeSpan(0, 0, 10) }))
                {
                    foreach (ApplicationType appType in appTypes)
                    {
                        // The administration type and the current application's type always pass;
                        // any other type also needs IsLinkedToProgram.
                        if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(appType) ||
                            ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType == appType ||
                            ApplicationType.AdministrationProgram == appType)
                        {
                            // Connection info comes from the administration settings for the
                            // administration type and from the current settings for the current
                            // type. Any other type is looked up as an external program, and a null
                            // result skips it without error.
                            DatabaseConnectionInformation dbInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                            if (appType == ApplicationType.AdministrationProgram)
                            {
                                dbInfo = ApplicationGlobal.AdministrationSettings.DbInfo;
                            }
                            else if (ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType != appType)
                            {
                                dbInfo = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, appType);
                            }

                            if (dbInfo != null)
                            {
                                LorreviaConnection appConn = new LorreviaConnection(dbInfo);
                                // Added to the list before Open, so the finally block sees every
                                // connection that was attempted.
                                lstAppConns.Add(appConn);
                                appConn.Open();
                            }
                        }
                    }
                    // Reached only after every chosen connection opened; the completed scope then
                    // commits on dispose, with no work in it.
                    mainScope.Complete();
                }
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("An error occurred while testing transactions.", ex);
                return;
            }
            finally
            {
                foreach (LorreviaConnection conn in lstAppConns)
                {
                    // Runs after the scope has been disposed, on success and failure alike;
                    // connections that never opened are left alone.
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            BMessageBox.ShowInformation("The transaction test has run successfully.");
        }
    }
}
