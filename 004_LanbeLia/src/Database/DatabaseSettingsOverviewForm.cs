/*
 * Fills read-only fields with the server and database names from the global settings and with
 * details of the last restored backup zip as soon as the form is built. Once the form is shown, a
 * background worker queries the admin and application servers for product version, edition and
 * space used. Its completion handler then adds version and edition to the two server fields and
 * fills the size fields. If either connection is not Microsoft SQL, or any query or parse throws,
 * the worker returns a null result and the text set in the constructor stays as it is.
 */
namespace LanbeLia.Database {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;

    using LanbeLia.Controls;
    using LanbeLia.Dialog.Base;
    using LanbeLia.Settings;

    using MelveTor.Data.SqlClient;
    using MelveTor.Tools;

    /// <summary>
    /// Displays a summary of the database settings.
    /// </summary> 
    public partial class DatabaseSettingsOverviewForm : BRALANORForm {
        /// <summary>
        /// Form constructor
        /// </summary>
        public DatabaseSettingsOverviewForm() : base(true) {
            // Must run first, because it creates the fields that the following lines assign.
            InitializeComponent();

            // This is only the bare title-cased name; bg_RunWorkerCompleted rebuilds the same text
            // and appends version and edition to it.
            rtAdminServer.Text = MelveTor.Tools.StringTools.ToTitleCase(ApplicationGlobal.DatabaseSettings.AdminDatabaseServer);
            rtAdminDatabase.Text = ApplicationGlobal.DatabaseSettings.AdminDatabaseName;

            rtAppServer.Text = MelveTor.Tools.StringTools.ToTitleCase(ApplicationGlobal.DatabaseSettings.DatabaseServer);
            // The application database name comes from the user's per-application-type lookup, not
            // from DatabaseSettings.
            rtAppDatabase.Text = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];


            // Fills the backup group synchronously from stored settings, without any database
            // query.
            this.UpdateDatabaseZipInformation();
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        #region SQL Server Version Helper
        /// <summary>
        /// Runs on the worker thread and opens four connections one after another: admin, then
        /// application, each for version and space used, and then admin and application again for
        /// edition. One DataSet holds both space results under separate table names.
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e) {
            // Get the Admin Server Version
            Object adminServerVersion = null;
            Object appServerVersion = null;
            Object adminServerEdition = null;
            Object appServerEdition = null;
            
            Object appDbSize = null;
            Object adminDbSize = null;

            DataSet ds = new DataSet();

            // A null result tells the completion handler to leave every field unchanged.
            e.Result = null;

            // serverproperty and sp_spaceused are SQL Server features, so both connections must be
            // Microsoft SQL or the worker stops with a null result.
            if (ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DBType != MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL) return;
            if (ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType != MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL) return;

            try {
                using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation)) {
                    conn.Open();

                    using (LorreviaCommand command = new LorreviaCommand(conn.DBType, "select serverproperty('productversion')", conn)) {
                        adminServerVersion = command.ExecuteScalar();
                    }
                    using (LorreviaCommand command = new LorreviaCommand(conn.DBType, "sp_spaceused", conn)) {
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        LorreviaDataAdapter adapter = new LorreviaDataAdapter(conn.DBType, command);
                        // "Table" is the adapter's default name for the first result set, so
                        // mapping it keeps the admin and application fills into the shared DataSet
                        // from colliding.
                        adapter.TableMappings.Add("Table", "AdminDbSize");

                        adapter.Fill(ds);
                    }

                    // The size is read only when exactly one row came back; otherwise adminDbSize
                    // stays null.
                    if (ds.Tables["AdminDbSize"].Rows.Count == 1) {
                        adminDbSize = ds.Tables["AdminDbSize"].Rows[0]["database_size"];
                    }
                }
                using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation)) {
                    conn.Open();
                    using (LorreviaCommand command = new LorreviaCommand(conn.DBType, "select serverproperty('productversion')", conn)) {
                        appServerVersion = command.ExecuteScalar();
                    }
                    using (LorreviaCommand command = new LorreviaCommand(conn.DBType, "sp_spaceused", conn)) {
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        LorreviaDataAdapter adapter = new LorreviaDataAdapter(conn.DBType, command);
                        adapter.TableMappings.Add("Table", "AppDbSize");

                        adapter.Fill(ds);
                    }

                    if (ds.Tables["AppDbSize"].Rows.Count == 1) {
                        appDbSize = ds.Tables["AppDbSize"].Rows[0]["database_size"];
                    }
                }

                using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation)) {
                    conn.Open();

                    using (LorreviaCommand command = new LorreviaCommand(conn.DBType, "select serverproperty('edition')", conn)) {
                        adminServerEdition = command.ExecuteScalar();
                    }
                }
                using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation)) {
                    conn.Open();
                    using (LorreviaCommand command = new LorreviaCommand(conn.DBType, "select serverproperty('edition')", conn)) {
                        appServerEdition = command.ExecuteScalar();
                    }
                }

                // The result is built only when both versions are present, while edition and size
                // may still be null. A version string such as "15.0.2000.5" parses to Major 15,
                // and an unparsable one throws into the catch.
                if (adminServerVersion != null && appServerVersion != null) {
                    Version aVer = new Version(DataTools.ToType<String>(appServerVersion));
                    Version adminVer = new Version(DataTools.ToType<String>(adminServerVersion));
                    String appSE = DataTools.ToType<String>(appServerEdition);
                    String adminSE = DataTools.ToType<String>(adminServerEdition);

                    // The completion handler reads these by position, 0 to 5, so the order must
                    // match there.
                    e.Result = new Object[] {adminVer, aVer, adminSE, appSE, adminDbSize, appDbSize};
                }
            } catch {
                // Any failure, whether connecting, permissions or parsing, drops every value
                // gathered so far, including results from a server that did answer.
                e.Result = null;
            }
        }

        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Result == null) return; // SQL does not exist or user doesn't have permission

            Version adminVersion = (e.Result as object[])[0] as Version;
            Version appVersion = (e.Result as object [])[1] as Version;
            String adminEdition = (e.Result as object[])[2] as string;
            String appEdition = (e.Result as object[])[3] as string;
            String adminDbSizeString = StringTools.GetString((e.Result as object[])[4]);
            String appDbSizeString = StringTools.GetString((e.Result as object[])[5]);
            

            if (adminVersion != null) {
                // For example, the title-cased server name + " (SQL 2019 " + "Developer Edition" +
                // ")" gives "Name (SQL 2019 Developer Edition)". The edition may be null, which
                // leaves just the year label before ")".
                rtAdminServer.Text = StringTools.ToTitleCase(ApplicationGlobal.DatabaseSettings.AdminDatabaseServer) + GetVersionString(adminVersion) + adminEdition + ")";
            }
            if (appVersion != null) {
                rtAppServer.Text = StringTools.ToTitleCase(ApplicationGlobal.DatabaseSettings.DatabaseServer) + GetVersionString(appVersion) + appEdition + ")";
            }

            rtAdminSize.Text = adminDbSizeString;
            rtAppDbSize.Text = appDbSizeString;

        }

        /// <summary>
        /// Starting the worker only after the form is shown lets the window appear without waiting
        /// on four connections. A standard BackgroundWorker started from the UI thread raises
        /// RunWorkerCompleted back on that thread, so the handler can set control text.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);

            BackgroundWorker bw = new BRALANORBackgroundWorker(this);
            bw.DoWork += new DoWorkEventHandler(bg_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
            bw.RunWorkerAsync();
        }
        #endregion

        private void UpdateDatabaseZipInformation() {
            // The stored comment may be null. GetAppInfo then selects the entry for this
            // application type, which may also be missing.
            MelveTor.Tools.ZipTools.ZipCommentInfo commentInfo = ApplicationGlobal.ApplicationDatabaseSettings.LastDatabaseRestoredZipComment;
            MelveTor.Tools.ZipTools.ZipCommentAppInfo appInfo = null;
            if(commentInfo != null) {
                appInfo = commentInfo.GetAppInfo(ApplicationGlobal.ApplicationConstants.ApplicationType);
            }
            // If the comment or this application's entry is missing, all six backup fields show
            // "<Unknown>" instead of the designer placeholders.
            if(appInfo == null) {
                rtCreatedBy.Text = "<Unknown>";
                rtCreationDate.Text = "<Unknown>";
                rtOriginalDatabase.Text = "<Unknown>";
                rtOriginalServer.Text = "<Unknown>";
                rtDatabaseVersion.Text = "<Unknown>";
                rtSqlVersionNumber.Text = "<Unknown>";
                return;
            }
            rtCreatedBy.Text = commentInfo.UserWhoCreatedZip;
            // Uses a 12-hour clock with an AM/PM marker, so two times twelve hours apart differ
            // only in that marker.
            rtCreationDate.Text = commentInfo.ZipDate.ToString("MM/dd/yyyy hh:mm tt");
            rtOriginalDatabase.Text = appInfo.DatabaseName;
            rtOriginalServer.Text = appInfo.SqlServerName;
            // Major and minor are joined with a comma, so 3 and 12 show as "3,12".
            rtDatabaseVersion.Text = appInfo.DatabaseVersionMajor.ToString() + "," + appInfo.DatabaseVersionMinor.ToString();
            rtSqlVersionNumber.Text = appInfo.SqlVersion;
        }

        /// <summary>
        /// Maps the major version to a release-year label. The result opens a parenthesis and ends
        /// with a space, and the caller closes it after the edition. An unlisted major such as 17
        /// gives " (SQL Server 17 ".
        /// </summary>
        private String GetVersionString(Version version) {
            switch (version.Major) {
                case 8: return " (SQL 2000 ";
                case 9: return " (SQL 2005 ";
                case 10: return " (SQL 2008 ";
                case 11: return " (SQL 2012 ";
                case 12: return " (SQL 2014 ";
                case 13: return " (SQL 2016 ";
                case 14: return " (SQL 2017 ";
                case 15: return " (SQL 2019 ";
                case 16: return " (SQL 2022 ";
                default: return " (SQL Server " + version.Major.ToString() + " ";
            }
        }
    }
}
