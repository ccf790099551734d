/*
 * Runs the main control's startup environment checks and builds its title bar text. Background
 * workers check the registry for the .NET 4 full install, read the SQL Server major version over
 * both the admin and application connections, install or refresh a stored procedure in master, and
 * fetch the program's update priority. The completion handlers turn those results into toast
 * windows, the update button's icon or a balloon tip. The MSDTC check runs in the calling thread:
 * it reads and corrects registry values and restarts the service, retrying a failed pass up to
 * three times, while a separate thread configures the firewall. The remaining methods center the
 * startup progress window, compose the title from ApplicationGlobal settings and license type, and
 * refuse a local admin server paired with a remote application server.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using MelveTor;
using MelveTor.Settings;
using LanbeLia.Dialog;
using LanbeLia.Database;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using Microsoft.Win32;
using MelveTor.UpdateLog;
using LanbeLia.Toast;
using System.Reflection;
using System.ServiceProcess;
using System.ComponentModel.Design;
using System.Security;
using System.IO;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;

namespace LanbeLia.Controls
{
    public partial class MainForm : LanbeLia.Controls.Base.BRALANORUserControl, IMainForm
    {
        /// <summary>
        /// Sets how the update manager button and its separator appear. With the update log manager
        /// on and updates not disabled (or no admin settings loaded), both are shown and the method
        /// returns without touching Enabled. Otherwise, when admin settings disable updates,
        /// DisableProgramUpdatesDisplay picks between hiding and disabling the button or showing
        /// and enabling it. If the manager is off and updates are not disabled, nothing is changed
        /// and the button keeps its designer state.
        /// </summary>
        private void EnableUpdateManagerBtn()
        {
            if (ApplicationGlobal.ApplicationConstants.UseUpdateLogManager)
            {
                if (ApplicationGlobal.AdministrationSettings == null || !ApplicationGlobal.AdministrationSettings.DisableProgramUpdates)
                {
                    this.tsbUpdateManager.Visible = true;
                    this.tsbMessageSeparator.Visible = true;
                    return;
                }
            }

            if (ApplicationGlobal.AdministrationSettings != null && ApplicationGlobal.AdministrationSettings.DisableProgramUpdates)
            {
                if (ApplicationGlobal.AdministrationSettings.DisableProgramUpdatesDisplay)
                {
                    this.tsbUpdateManager.Visible = false;
                    this.tsbMessageSeparator.Visible = false;
                    this.tsbUpdateManager.Enabled = false;
                    return;
                }
                else
                {
                    this.tsbUpdateManager.Visible = true;
                    this.tsbMessageSeparator.Visible = true;
                    this.tsbUpdateManager.Enabled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Maps the priority from the update log worker to the update button's image; it does
        /// nothing when the update log manager is off.
        /// </summary>
        private void ChangeUpdateManagerColor(short updatePriority)
        {
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseUpdateLogManager)
            {
                switch ((UpdateLogPriority)updatePriority)
                {
                    // Critical and Default share the web_r image, Optional gets Web_y, and
                    // NoUpdate or any unnamed value falls to the plain web_16x16 image.
                    case UpdateLogPriority.Critical:
                    case UpdateLogPriority.Default:
                        this.tsbUpdateManager.Image = LanbeLia.Resource.web_r_16x16;
                        break;

                    case UpdateLogPriority.Optional:
                        this.tsbUpdateManager.Image = LanbeLia.Resource.Web_y_16x16;
                        break;

                    case UpdateLogPriority.NoUpdate:
                    default:
                        this.tsbUpdateManager.Image = LanbeLia.Resource.web_16x16;
                        break;
                }
            }
        }

        private void CheckForDotNet40()
        {
            // Only the registry read runs in DoWork; the completed handler decides whether to show
            // the framework toast.
            BackgroundWorker worker = new MelveTor.Tools.BRALANORBackgroundWorker(this);
            worker.DoWork += this.workerDotNetCheck_DoWork;
            worker.RunWorkerCompleted += this.workerDotNetCheck_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void CheckForSql2008()
        {
            // Limited and Regular licenses skip the SQL version check entirely, so they never see
            // the end-of-life toast.
            if (ApplicationGlobal.License.LicenseType == LicenseType.Limited ||
                ApplicationGlobal.License.LicenseType == LicenseType.Regular)
            {
                return;
            }

            BackgroundWorker worker = new MelveTor.Tools.BRALANORBackgroundWorker(this);
            worker.DoWork += this.workerSqlCheck_DoWork;
            worker.RunWorkerCompleted += this.workerSqlCheck_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        void workerSqlCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // A null result means no bool was produced, so nothing is shown; a false result means
            // at least one server is below major version 10 or could not be checked.
            if (e.Result == null)
            {
                return;
            }

            if (!e.Result.ToType<bool>())
            {
                SqlEndOfLifeToastControl toastControl = new SqlEndOfLifeToastControl();
                ToastForm toast = new ToastForm(toastControl, "Contoso Notice", true);
                toast.ShowWindow();
            }
        }

        void workerSqlCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts as false so that any failure path reports the servers as not valid.
            var isValid = false;
            object adminVersionResult = null;
            object applicationVersionResult = null;
            try
            {
                // Both the admin and the application connections are queried, because the two can
                // point at different servers and both must pass.
                using (var con = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
                {
                    con.Open();
                    using (var command = new LorreviaCommand(con.DBType, "select serverproperty('productversion')", con))
                    {
                        adminVersionResult = command.ExecuteScalar();
                    }
                }
                using (var con = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation))
                {
                    con.Open();
                    using (var command = new LorreviaCommand(con.DBType, "select serverproperty('productversion')", con))
                    {
                        applicationVersionResult = command.ExecuteScalar();
                    }
                }
                // Version needs two to four numeric parts, so a productversion such as
                // "10.50.1600.1" parses to Major 10 and passes, while "9.00.5000.00" gives Major 9
                // and fails; a null or unparseable value throws and is caught below.
                var applicationVersion = new Version(DataTools.ToType<string>(applicationVersionResult));
                var adminVersion = new Version(DataTools.ToType<string>(adminVersionResult));
                if (applicationVersion.Major >= 10 && adminVersion.Major >= 10)
                {
                    isValid = true;
                }

            }
            catch
            {
                // Any exception, including a failed connection, a null scalar or a bad version
                // string, makes the check report invalid, which shows the end-of-life toast rather
                // than staying silent.
                isValid = false;
            }

            e.Result = isValid;

        }


        void workerDotNetCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                return;
            }

            if (!e.Result.ToType<bool>())
            {
                FrameworkUpdateToastControl toastControl = new FrameworkUpdateToastControl();
                ToastForm toast = new ToastForm(toastControl, "Contoso Update Notice", true);
                toast.ShowWindow();
            }

        }

        void workerDotNetCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            // Result is true only when the NDP v4 Full key exists and its Install value converts
            // to 1; a missing key, any other value or a registry exception all give false.
            var dotNet40Installed = false;
            try
            {
                // OpenSubKey returns null rather than throwing when the key does not exist, which
                // is why the null check follows.
                using (var ndpKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
                {
                    if (ndpKey == null)
                    {
                        dotNet40Installed = false;
                    }
                    else
                    {
                        if (ndpKey.GetValue("Install").ToType<int>() == 1)
                        {
                            dotNet40Installed = true;
                        }
                    }
                }
            }
            catch
            {

                dotNet40Installed = false;
            }

            e.Result = dotNet40Installed;
        }

        /// <summary>
        /// The argument array order is fixed: index 0 is the application database and index 1 the
        /// admin database, and seedWorker_DoWork casts them in that order. No completion handler is
        /// attached, so the outcome is never reported. AdministrationSettings is dereferenced here
        /// on the calling thread, before the worker starts.
        /// </summary>
        private void CheckAndAddFixSeedsStoredProc()
        {
            var worker = new MelveTor.Tools.BRALANORBackgroundWorker(this);
            worker.DoWork += this.seedWorker_DoWork;
            worker.RunWorkerAsync(new object[] { ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, ApplicationGlobal.AdministrationSettings.DbInfo });
        }

        void seedWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;
            var applicationDbInfo = (DatabaseConnectionInformation)args[0];
            var adminDbInfo = (DatabaseConnectionInformation)args[1];

            // The application database is handled first, then the admin one; each call swallows
            // its own errors, so a failure on the first does not stop the second.
            AddFixSeedStoredProcIfNeeed(applicationDbInfo);
            AddFixSeedStoredProcIfNeeed(adminDbInfo);
        }

        /// <summary>
        /// Keeps the sp_FixSeeds procedure in master in step with the text embedded in the assembly
        /// that holds LorreviaProvider. A missing or blank resource ends the method. If the
        /// procedure exists, its current text is compared with the resource and it is altered only
        /// when they differ. If it does not exist, it is created and then set to run at server
        /// startup. Every exception is swallowed.
        /// </summary>
        private void AddFixSeedStoredProcIfNeeed(DatabaseConnectionInformation dbInfo)
        {
            try
            {
                var appRef = Assembly.GetAssembly(typeof(MelveTor.Data.SqlClient.LorreviaProvider));

                var storedProcDef = string.Empty;
                var resourceName = "MelveTor.Data.DataBase.Stored_Procedures.FixSeedsStoredProcedure.txt";
                using (var stream = appRef.GetManifestResourceStream(resourceName))
                {
                    if (stream != null)
                    {
                        // The buffer is sized to the whole resource length so the definition is
                        // read in one call.
                        var buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, (int)stream.Length);
                        // ASCII decoding turns any byte above 127 into '?', so the resource text
                        // is expected to be plain ASCII for the later comparison to match.
                        storedProcDef = new ASCIIEncoding().GetString(buffer);
                    }
                }

                // Without a definition there is nothing to compare or create, so no connection is
                // opened.
                if (string.IsNullOrWhiteSpace(storedProcDef))
                {
                    return;
                }

                using (var con = new LorreviaConnection(dbInfo))
                {
                    con.Open();

                    // Counts stored procedures (type 'P') with that name in master; the result
                    // decides between the alter path (greater than zero) and the create path
                    // (zero), which cannot both run.
                    var pCheckSql = @"Use Master;
SELECT count(0) FROM [sysobjects] WHERE [type] = 'P' and [name] = 'sp_fixseeds';";

                    var checkCount = DataTools.ExecuteScalar(con, pCheckSql).ToType<int>();

                    if (checkCount > 0)
                    {

                        // sp_HelpText returns the definition as several rows, each already ending
                        // in its own line break, so joining the rows with no separator rebuilds
                        // the full text.
                        var sql = @"Use Master; 
EXEC sp_HelpText 'sp_FixSeeds';";
                        var actualText = string.Empty;
                        using (var command = new LorreviaCommand(con.DBType, sql, con))
                        {
                            using (var reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    actualText += reader[0].ToString();
                                }
                                reader.Close();
                            }
                        }

                        // Only leading and trailing whitespace is trimmed and case is ignored, so
                        // any change inside the body, even in spacing, counts as different and
                        // leads to an ALTER.
                        if (actualText.Trim().EqualsIgnoreCase(storedProcDef.Trim()))
                        {
                            //Already added
                            return;
                        }

                        // CREATE would fail on an existing procedure, so the same definition is
                        // reused as an ALTER; the replace is case-sensitive and only matches the
                        // exact upper-case phrase.
                        var modifySql = storedProcDef.Replace("CREATE PROCEDURE", "ALTER PROCEDURE");
                        var trans = con.BeginTransaction();
                        try
                        {
                            // The USE runs on the same connection and transaction so that the
                            // following batch executes in master.
                            DataTools.ExecuteNonQuery(con, trans, "Use Master; ");
                            DataTools.ExecuteNonQuery(con, trans, modifySql);
                            trans.Commit();
                            // Clearing the reference after commit keeps the catch block from
                            // rolling back a transaction that already succeeded.
                            trans = null;
                        }
                        catch
                        {
                            if (trans != null)
                            {
                                trans.Rollback();
                            }
                        }
                    }

                    if (checkCount == 0)
                    {
                        var trans = con.BeginTransaction();
                        try
                        {
                            DataTools.ExecuteNonQuery(con, trans, "Use Master; ");
                            DataTools.ExecuteNonQuery(con, trans, storedProcDef);
                            trans.Commit();
                            // After the commit the transaction is null, so the configuration
                            // statements below run with no transaction; sp_configure with
                            // RECONFIGURE cannot run inside a user transaction. If any of them
                            // fails, the catch finds trans null and the created procedure stays in
                            // place.
                            trans = null;

                            // 'scan for startup procs' is an advanced option, so 'show advanced
                            // options' has to be enabled and applied first or the second
                            // sp_configure call is rejected.
                            DataTools.ExecuteNonQuery(con, trans, "EXEC sp_configure 'show advanced options', 1 ;");
                            DataTools.ExecuteNonQuery(con, trans, "RECONFIGURE");
                            DataTools.ExecuteNonQuery(con, trans, "EXEC sp_configure 'scan for startup procs', 1 ;");
                            DataTools.ExecuteNonQuery(con, trans, "RECONFIGURE");
                            // Marks sp_FixSeeds to run automatically each time the SQL Server
                            // instance starts.
                            DataTools.ExecuteNonQuery(con, trans, "EXEC sp_procoption @ProcName = 'sp_FixSeeds', @OptionName = 'startup', @OptionValue = 'true';");
                        }
                        catch
                        {
                            if (trans != null)
                            {
                                trans.Rollback();
                            }
                        }
                    }
                }



            }
            catch
            {

            }

        }

        /// <summary>
        /// The worker runs only when both the update log manager and critical-update notification
        /// are on and admin settings do not disable program updates.
        /// </summary>
        private void CheckForCriticalUpdates()
        {
            // Critical Updates
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseUpdateLogManager &&
                LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.NotifyUserIfCriticalUpdatesExist)
            {
                if (ApplicationGlobal.AdministrationSettings == null || !ApplicationGlobal.AdministrationSettings.DisableProgramUpdates)
                {
                    var worker = new MelveTor.Tools.BRALANORBackgroundWorker(this);
                    worker.DoWork += this.worker_DoWork;
                    worker.RunWorkerCompleted += this.worker_RunWorkerCompleted;
                    worker.RunWorkerAsync();
                }
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Any exception here leaves e.Result null, so the completed handler skips both the
                // icon change and the balloon.
                var updateLogWrapper = new UpdateLogWrapper(ApplicationGlobal.License,
                    ApplicationGlobal.ApplicationConstants.ApplicationType,
                    ApplicationGlobal.AdministrationSettings);

                e.Result = updateLogWrapper.GetUpdatePriority(MiscTools.GetApplicationVersion());
            }
            catch
            {

            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Acts only on a completed run with no error and a result; the cast below is an
            // unboxing, so the result has to be a boxed short.
            if (e != null && e.Error == null && e.Result != null)
            {
                var priority = (short)e.Result;
                ChangeUpdateManagerColor(priority);
                if (priority == (short)UpdateLogPriority.Critical)
                {
                    // The balloon is anchored to the update button, whose icon has just been
                    // switched to the critical image.
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(this.tsbUpdateManager, BalloonTipType.MessageBalloon, "Critical Update", "Critical update(s) exists for this program", BalloonAlignment.TopLeft, BalloonTipIcon.Error);
                    tip.Show();
                }
            }
        }

        private void InitializeStartupProgress()
        {
            // The progress window is made fully transparent before being shown, so the Show and
            // DoEvents steps below create and lay it out without it flashing on screen.
            this.startupProgress.Opacity = 0;
            if (this.ParentForm == null)
            {
                // Centers on this control when it has no parent form, otherwise on the parent
                // form. Example: a parent at (100, 50) sized 800x600 and a 300x100 progress window
                // give (100 + 250, 50 + 250) = (350, 300).
                this.startupProgress.Location = new Point(Location.X + (Width - startupProgress.Width) / 2, Location.Y + (Height - startupProgress.Height) / 2);
            }
            else
            {
                this.startupProgress.Location = new Point(this.ParentForm.Location.X + (this.ParentForm.Width - startupProgress.Width) / 2, this.ParentForm.Location.Y + (this.ParentForm.Height - startupProgress.Height) / 2);
            }

            if (!this.Startup.ShowPostDate())
            {
                this.systemDateToolStripButton.Visible = false;
            }

            //Show
            if (Environment.UserInteractive)
            {
                this.startupProgress.Show();
            }

            //Wait for the process to show
            System.Windows.Forms.Application.DoEvents();

            this.startupProgress.Hide();
            // Opacity is restored so the next Show of the progress window is visible.
            this.startupProgress.Opacity = 1;

        }

        /// <summary>
        /// Builds the parent form's caption. A detailed developer caption is built only when a
        /// debugger is attached and the machine name contains one of two specific host names,
        /// compared case-insensitively; every other run gets the standard caption. Both paths call
        /// SetMenuStatus with whether a database is selected. Any exception, including a parent
        /// that is not a Form, is swallowed and the caption is left unchanged.
        /// </summary>
        public void SetTitleBar()
        {
            try
            {
                StringBuilder sb = null;

                if (Debugger.IsAttached)
                {
                    if (Environment.MachineName.ToLower().Contains("DevHostA".ToLower()) || Environment.MachineName.ToLower().Contains("DevHostB".ToLower()))
                    {
                        sb = new StringBuilder(MelveTor.ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType));
                        sb.Append(" DB: ");
                        if (ApplicationGlobal.User.HasDatabaseSelected(ApplicationGlobal.ApplicationConstants.ApplicationType))
                        {
                            sb.Append(ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType]);
                            SetMenuStatus(true);

                            //Added 8/18/12 to show the Shared DB Group
                            string groupName = ApplicationGlobal.ApplicationDatabaseSettings.GetCurrentDatabaseGroupName(ApplicationGlobal.AdministrationSettings.DbInfo);
                            // An empty or null group name is replaced by the constant for
                            // databases outside any shared group.
                            if (String.IsNullOrEmpty(groupName)) groupName = ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME;
                            sb.Append(" Grp: " + groupName);

                            //Show Server Names even if Local

                            string server = ApplicationGlobal.DatabaseSettings.DatabaseServer;

                            // Compared case-insensitively, so an app server "SQL1" with admin
                            // server "sql1" shows once, while app "SQL1" with admin "SQL2" becomes
                            // "SQL1 (SQL2)".
                            if (ApplicationGlobal.DatabaseSettings.AdminDatabaseServer.ToLower() != server.ToLower())
                            {
                                server += " (" + ApplicationGlobal.DatabaseSettings.AdminDatabaseServer + ")";
                            }

                            sb.Append(" Svr: " + server);
                        }
                        else
                        {
                            SetMenuStatus(false);
                        }


                        if (ApplicationGlobal.License.LicenseType == LicenseType.Limited ||
                            ApplicationGlobal.License.LicenseType == LicenseType.Regular)
                        {
                            if (ApplicationGlobal.License.ImpersonatingUnit)
                            {
                                sb.Append("   Impersonating:  " + ApplicationGlobal.License.ImpersonatedLicenseName);
                            }

                        }

                        if (ApplicationGlobal.License.LicenseType == LicenseType.Limited ||
                           ApplicationGlobal.License.LicenseType == LicenseType.Regular)
                        {
                            if (ApplicationGlobal.ApplicationDatabaseSettings.DateConverted.HasValue)
                            {
                                sb.Append("    Converted: " + ApplicationGlobal.ApplicationDatabaseSettings.DateConverted.Value.ToString("MM/dd/yyyy hh:mm tt"));
                            }
                        }

                        // The assembly's path is checked for the qa, released and dev folder names
                        // in that order, and the first match picks the single marker that is
                        // appended.
                        if (Assembly.GetExecutingAssembly().Location.ToLower().Contains(@"\qa\"))
                        {
                            sb.Append("          *** QA ***");
                        }
                        else if (Assembly.GetExecutingAssembly().Location.ToLower().Contains(@"\released\"))
                        {
                            sb.Append("          *** RELEASED ***");
                        }
                        else if (Assembly.GetExecutingAssembly().Location.ToLower().Contains(@"\dev\"))
                        {
                            sb.Append("          *** DEV ***");
                        }

                        (this.Parent as System.Windows.Forms.Form).Text = sb.ToString();
                        return;
                    }
                }

                // Standard caption: application name, upper-cased user name, database and group
                // when one is selected, version date, then any conversion date, license marker and
                // impersonation note.
                sb = new StringBuilder(ApplicationGlobal.ApplicationConstants.ApplicationName);
                sb.Append("    User: ");
                sb.Append(ApplicationGlobal.User.Username.ToUpper());

                sb.Append("    DB: ");
                if (ApplicationGlobal.User.HasDatabaseSelected(ApplicationGlobal.ApplicationConstants.ApplicationType))
                {
                    sb.Append(ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType]);
                    SetMenuStatus(true);

                    //Added 8/18/12 to show the Shared DB Group
                    string groupName = ApplicationGlobal.ApplicationDatabaseSettings.GetCurrentDatabaseGroupName(ApplicationGlobal.AdministrationSettings.DbInfo);
                    // Same null-or-empty fallback as the developer caption, so the Group label
                    // always has text when a database is selected.
                    if (String.IsNullOrEmpty(groupName)) groupName = ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME;
                    sb.Append("    Group: " + groupName);
                }
                else
                {
                    SetMenuStatus(false);
                }

                sb.Append("    Version: " + MiscTools.GetApplicationVersionDateString());

                // The conversion date is shown only for Limited and Regular licenses, and only if
                // the application database records one.
                if (ApplicationGlobal.License.LicenseType == LicenseType.Limited ||
                    ApplicationGlobal.License.LicenseType == LicenseType.Regular)
                {
                    if (ApplicationGlobal.ApplicationDatabaseSettings.DateConverted.HasValue)
                    {
                        sb.Append("    Date Converted: " + ApplicationGlobal.ApplicationDatabaseSettings.DateConverted.Value.ToString("MM/dd/yyyy hh:mm tt"));
                    }
                }

                // Demonstration and Evaluation licenses each add their own marker; other license
                // types add none.
                if (ApplicationGlobal.License.LicenseType == LicenseType.Demonstration)
                {
                    sb.Append("   *** DEMONSTRATION USE ONLY! ***");
                }

                if (ApplicationGlobal.License.LicenseType == LicenseType.Evaluation)
                {
                    sb.Append("   *** LIMITED LICENSE USE ***");
                }

                // Impersonation is only reported for Limited and Regular licenses.
                if (ApplicationGlobal.License.LicenseType == LicenseType.Limited ||
                    ApplicationGlobal.License.LicenseType == LicenseType.Regular)
                {
                    if (ApplicationGlobal.License.ImpersonatingUnit)
                    {
                        sb.Append("   Impersonating:  " + ApplicationGlobal.License.ImpersonatedLicenseName);
                    }

                }

                (this.Parent as System.Windows.Forms.Form).Text = sb.ToString();
            }
            catch
            {
                // Could not load the mainform parent or something was wrong
                // Just ignore it
            }
        }

        private void CheckSqlBackupServiceVersion()
        {
        }

        // On startup make sure we are looking at the correct key and also that the security levels are set for local and network transactions
        private void VerifyOrStartMSDTC()
        {
            // The firewall thread is started and never joined, so it runs alongside the registry
            // and service checks below.
            var firewallTrd = new Thread(VerifyMSDTCFirewallSettings);
            firewallTrd.Start();


            // Counts failed passes. A failure while counter is below 3 increments it and restarts
            // the loop from the registry read, so there are at most four passes. Example: if the
            // registry read fails every time, passes one to three raise counter to 3, and the
            // fourth failure shows the read message and falls through with no values to change.
            int counter = 0;

            while (true)
            {
                #region check - MSDTC registry settings

                // Both flags are reset on each pass, so after a retry only values still wrong on
                // that pass trigger writes and a forced restart.
                bool recordsNeedUpdate = false;
                bool keyNeedsAdded = false;

                try
                {
                    // Opened read-only; if the key is missing OpenSubKey returns null, and the
                    // following GetValue throws into the catch as a failed read.
                    RegistryKey securityKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC\Security");
                    // Target state: the four Security values must be "1", while
                    // AllowOnlySecureRpcCalls and FallbackToUnsecureRPCIfNecessary must be "0" and
                    // TurnOffRpcSecurity "1"; any mismatch sets keyNeedsAdded.
                    if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccess")) != "1")
                    {
                        keyNeedsAdded = true;
                    }

                    if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccessInbound")) != "1")
                    {
                        keyNeedsAdded = true;
                    }

                    if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccessOutbound")) != "1")
                    {
                        keyNeedsAdded = true;
                    }

                    if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccessTransactions")) != "1")
                    {
                        keyNeedsAdded = true;
                    }
                    securityKey.Close();

                    RegistryKey mainKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC");

                    if (DataTools.ToType<string>(mainKey.GetValue("AllowOnlySecureRpcCalls")) != "0")
                    {
                        keyNeedsAdded = true;
                    }

                    if (DataTools.ToType<string>(mainKey.GetValue("FallbackToUnsecureRPCIfNecessary")) != "0")
                    {
                        keyNeedsAdded = true;
                    }

                    if (DataTools.ToType<string>(mainKey.GetValue("TurnOffRpcSecurity")) != "1")
                    {
                        keyNeedsAdded = true;
                    }
                    mainKey.Close();
                }
                catch
                {
                    if (counter >= 3)
                    {
                        // On the final failed read, the message box is shown unless startup MSDTC
                        // warnings are turned off; the loop then continues to the service step.
                        if (!LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.IgnoreMsdtcWarningsOnStartup)
                        {
                            BMessageBox.Show("Unable to read from the registry to check for the MSDTC service.  This could possibly result from not having administrator access to the machine.  If the MSDTC service is not running Journalization may not function properly.", "MSDTC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        counter++;
                        continue;
                    }
                }


                // Writing needs the keys opened writable, which is why this second pass re-reads
                // each value and sets only those still wrong.
                if (keyNeedsAdded)
                {
                    try
                    {
                        RegistryKey securityKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC\Security", true);
                        if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccess")) != "1")
                        {
                            // SetValue with an int stores a DWORD; each value actually written
                            // sets recordsNeedUpdate so the service is restarted to pick up the
                            // change.
                            securityKey.SetValue("NetworkDtcAccess", 1);
                            recordsNeedUpdate = true;
                        }

                        if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccessInbound")) != "1")
                        {
                            securityKey.SetValue("NetworkDtcAccessInbound", 1);
                            recordsNeedUpdate = true;
                        }

                        if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccessOutbound")) != "1")
                        {
                            securityKey.SetValue("NetworkDtcAccessOutbound", 1);
                            recordsNeedUpdate = true;
                        }

                        if (DataTools.ToType<string>(securityKey.GetValue("NetworkDtcAccessTransactions")) != "1")
                        {
                            securityKey.SetValue("NetworkDtcAccessTransactions", 1);
                            recordsNeedUpdate = true;
                        }
                        securityKey.Close();

                        RegistryKey mainKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC", true);
                        if (DataTools.ToType<string>(mainKey.GetValue("AllowOnlySecureRpcCalls")) != "0")
                        {
                            mainKey.SetValue("AllowOnlySecureRpcCalls", 0);
                            recordsNeedUpdate = true;
                        }
                        if (DataTools.ToType<string>(mainKey.GetValue("FallbackToUnsecureRPCIfNecessary")) != "0")
                        {
                            mainKey.SetValue("FallbackToUnsecureRPCIfNecessary", 0);
                            recordsNeedUpdate = true;
                        }

                        if (DataTools.ToType<string>(mainKey.GetValue("TurnOffRpcSecurity")) != "1")
                        {
                            mainKey.SetValue("TurnOffRpcSecurity", 1);
                            recordsNeedUpdate = true;
                        }

                        mainKey.Close();
                    }
                    catch
                    {
                        // Same retry rule as the read: up to three retries, then an optional
                        // message and a fall-through to the service step.
                        if (counter >= 3)
                        {
                            if (!LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.IgnoreMsdtcWarningsOnStartup)
                            {
                                BMessageBox.Show("Unable to write to the registry to properly configure the MSDTC service.  This could possibly result from not having administrator access to the machine.  If the MSDTC service is not running Journalization may not function properly.", "MSDTC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            counter++;
                            continue;
                        }
                    }
                }

                #endregion check - MSDTC registry settings

                //Restart always if a record needed updated.
                try
                {
                    ServiceController controller = new ServiceController("MSDTC");

                    // The service is restarted when a value was written and started when it is not
                    // running; if it is running and nothing changed, it is left alone.
                    if (recordsNeedUpdate || controller.Status != ServiceControllerStatus.Running)
                    {
                        if (controller.Status == ServiceControllerStatus.Running)
                        {
                            controller.Stop();
                        }
                        controller.Start();
                        // Refresh is needed because ServiceController caches Status; without it
                        // the check below would see the state from before Start.
                        controller.Refresh();
                        if (controller.Status != ServiceControllerStatus.Running &&
                            controller.Status != ServiceControllerStatus.StartPending)
                        {
                            // A service that is neither running nor starting triggers a retry
                            // while counter is below 3; after that the loop exits without a
                            // message.
                            if (counter < 3)
                            {
                                counter++;
                                continue;
                            }
                        }
                    }
                }
                catch
                {
                    // Failures here, such as the service being missing or access being denied,
                    // follow the same rule: retry below 3, otherwise show the optional warning and
                    // stop.
                    if (counter >= 3)
                    {
                        if (!LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.IgnoreMsdtcWarningsOnStartup)
                        {
                            BMessageBox.Show("Unable to start or configure the MSDTC service.  Journalization may not function properly.", "MSDTC Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        counter++;
                        continue;
                    }
                }

                // Reached after a successful pass or after the last allowed failure; every failing
                // path below the retry limit uses continue instead.
                break;
            }
        }

        /// <summary>
        /// Runs on its own thread from VerifyOrStartMSDTC and swallows every exception. With the
        /// firewall off it returns at once. Otherwise it authorizes msdtc.exe from the system
        /// directory for every scope and IP version; if that authorization is not confirmed it
        /// returns without opening the port, and if it is, TCP port 135 is opened globally.
        /// </summary>
        private void VerifyMSDTCFirewallSettings()
        {
            try
            {
                if (!FirewallTools.IsFirewallEnabled())
                {
                    return;
                }

                string cmdPath = Path.Combine(Environment.SystemDirectory, "msdtc.exe");

                bool verified = FirewallTools.AuthorizeApplication("MSDTC", cmdPath, NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL, NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY);

                //Make sure the port is open
                if (!verified)
                {
                    FirewallTools.Is64Bit();
                    return;
                }

                FirewallTools.GloballyOpenPort("MSDTC PORT 135", 135, NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL, NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP, NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Allowed combinations: both servers local or both remote return true quietly; a remote
        /// admin server with a local application server returns true after a warning. A local admin
        /// server with a remote application server is refused: the user is sent to the settings
        /// dialog until the setup is corrected or they decline to retry, which quits the program
        /// and returns false.
        /// </summary>
        private bool ValidateServerSettings()
        {
            var usingLocalAdminDbServer = MelveTor.SharedDataBaseGroups.SharedDBGroupsManager.IsLocalServer(ApplicationGlobal.DatabaseSettings.AdminDatabaseServer);
            var usingLocalAppDbServer = MelveTor.SharedDataBaseGroups.SharedDBGroupsManager.IsLocalServer(ApplicationGlobal.DatabaseSettings.DatabaseServer);

            if (usingLocalAdminDbServer)
            {
                if (!usingLocalAppDbServer)
                {
                    var dialogResult = new EditDatabaseSettingsReturnType();
                    var databaseManager = new LanbeLia.Database.DatabaseManager();
                    var message = "Your Admin database server is set to your local machine (" + ApplicationGlobal.DatabaseSettings.AdminDatabaseServer + ") but your Application database is using a different server (" +
                                ApplicationGlobal.DatabaseSettings.DatabaseServer + ").  Due to security reasons this is not allowed.  Your databases must both either be local or be on the network.";
                    BMessageBox.Show(message, "Invalid Database Servers", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Each pass opens the database settings dialog; OK leads to revalidation,
                    // while cancelling asks whether to try again, and answering No leaves the
                    // loop.
                    do
                    {
                        dialogResult.OkSelected = false;
                        dialogResult = databaseManager.EditSettings(false, DatabaseErrorType.NoDBConnection);
                        if (dialogResult.OkSelected)
                        {
                            // The new settings are checked by a nested call, so a still-invalid
                            // pair shows the error and the dialog again inside that call, and its
                            // false result is passed back up.
                            if (!this.ValidateServerSettings()) //May recurse
                            {
                                return false;
                            }

                            // Runs only once the new server pair passes validation, so the rest of
                            // the program reloads against settings that satisfy the rule.
                            this.UpdateAfterDatabaseChanges(true);
                            return true;
                        }
                    }
                    while (DialogResult.No != BMessageBox.Show("You must change your Database setup before continuing.  Try again?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Question));

                    //Quit Program - WE have to close things this way since we are at startup and have not finished initializing to have a proper main form and quit processes
                    QuitProgram(false);
                    // QuitProgram is called with false before returning, and the false return
                    // tells the caller that startup must not continue.
                    return false;
                }
            }
            else
            {
                // A local application server paired with a remote admin server is permitted, so
                // the method only warns and still returns true.
                if (usingLocalAppDbServer)
                {
                    var message = "Your Application database server is set to your local machine (" + ApplicationGlobal.DatabaseSettings.DatabaseServer +
                                ") but your Admin database is using different server (" + ApplicationGlobal.DatabaseSettings.AdminDatabaseServer +
                                ").  This configuration is allowed but not recommended.  The recommended database setup is to either run both the Admin and Application databases locally or to run them both on a network server.";
                    BMessageBox.Show(message, "Database Servers Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return true;
        }
    }
}
