/*
 * Runs the main form's startup and status-bar steps. It loads the program license, fills in demo
 * database defaults, shows the splash progress, and shows or hides toolbar and menu items based on
 * settings, license type, user rights and debugger state. For licenses that are not free, it
 * collects SQL Server version and edition, screen size and email service build date, and passes
 * each to an update log wrapper built from the global license and settings. Web tips are offered
 * after reading the user's last viewed tip id from the admin database and asking the wrapper how
 * many tips are available. Journal entry and email queue counts run on background workers whose
 * completion handlers set the status bar icons, and the email queue check caches whether its table
 * exists.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Internal.Email;
using LanbeLia.Dialogs.Common;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.GetSatisfaction;
using MelveTor.Licensing;
using MelveTor.Tools;

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region User log and marketing

        /// <summary>
        /// possibly send Sql version info back to us
        /// </summary>
        private void SendSqlVersionInfo()
        {
            // A missing or free license sends nothing. Every later step reads License.LicensedTo,
            // so this guard also keeps those reads off a null license.
            if (ApplicationGlobal.License == null ||
                ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.Free)
            {
                return;
            }

            string customerName = string.Empty;
            string adminVersion = string.Empty;
            string dataVersion = string.Empty;
            object adminVersionObject = null;
            object dataVersionObject = null;
            string adminEdition = string.Empty;
            string dataEdition = string.Empty;
            object adminEditionObject = null;
            object dataEditionObject = null;

            // Both servers are queried inside one try, and formatting happens only after both
            // reads succeed. If either connection or command fails, even the second one after the
            // first worked, all four values become "(unknown)" rather than a mix of real and
            // unknown values.
            try
            {
                // get admin version
                using (MelveTor.Data.SqlClient.LorreviaConnection connection = new MelveTor.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
                {
                    connection.Open();

                    // serverproperty('productversion') returns the SQL Server build string as a
                    // scalar object. It is converted to string only after both connections have
                    // been read.
                    using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType, "select serverproperty('productversion')", connection))
                    {
                        adminVersionObject = command.ExecuteScalar();
                    }

                    using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType, "select serverproperty('edition')", connection))
                    {
                        adminEditionObject = command.ExecuteScalar();
                    }
                }

                // get data version
                using (MelveTor.Data.SqlClient.LorreviaConnection connection = new MelveTor.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation))
                {
                    connection.Open();

                    using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType, "select serverproperty('productversion')", connection))
                    {
                        dataVersionObject = command.ExecuteScalar();
                    }

                    using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType, "select serverproperty('edition')", connection))
                    {
                        dataEditionObject = command.ExecuteScalar();
                    }
                }

                // The two versions are sent with "Admin Version:" and "Program Version:" labels,
                // while the editions are sent as the bare converted text.
                adminVersion = string.Format("Admin Version: {0}", DataTools.ToType<string>(adminVersionObject));
                dataVersion = string.Format("Program Version: {0}", DataTools.ToType<string>(dataVersionObject));
                adminEdition = string.Format("{0}", DataTools.ToType<string>(adminEditionObject));
                dataEdition = string.Format("{0}", DataTools.ToType<string>(dataEditionObject));
            }
            catch
            {
                adminVersion = "(unknown)";
                dataVersion = "(unknown)";
                adminEdition = "(unknown)";
                dataEdition = "(unknown)";
            }

            // The customer key joins the license holder, the upper-cased machine name and the
            // admin server name with underscores. For example, licensee Lab, machine pc1 and
            // server SQL01 give "Lab_PC1_SQL01".
            customerName = ApplicationGlobal.License.LicensedTo;
            customerName += "_";

            customerName += Environment.MachineName.ToUpper();

            customerName += "_";

            customerName += ApplicationGlobal.AdministrationSettings.DbInfo.ServerName;

            // The joined key is passed through MaxStringLength with a limit of 255 characters
            // before it is sent.
            customerName = MelveTor.Tools.StringTools.MaxStringLength(customerName, 255);

            // The DateTime from GetApplicationVersion is what gets sent as the application's build
            // date.
            DateTime applicationBuildDate = LanbeLia.Tools.MiscTools.GetApplicationVersion();

            // Building the wrapper and sending are both wrapped, so any exception from either is
            // swallowed and startup carries on.
            try
            {
                MelveTor.UpdateLog.UpdateLogWrapper wrapper = new MelveTor.UpdateLog.UpdateLogWrapper(ApplicationGlobal.License, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.AdministrationSettings);
                wrapper.SendSqlVersionInfo(ApplicationGlobal.ApplicationConstants.ApplicationType, customerName, adminVersion, dataVersion, adminEdition, dataEdition, ApplicationGlobal.License.LicensedTo, applicationBuildDate);
            }
            catch { }
        }

        /// <summary>
        /// send the user's screen resolution info to the update log
        /// </summary>
        private void SendResolutionInfo()
        {
            // Same license guard as the SQL version sender; a missing or free license reports
            // nothing.
            if (ApplicationGlobal.License == null ||
                ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.Free)
            {
                return;
            }

            string customerName = string.Empty;
            string resolution = string.Empty;
            // Widths add up across monitors while the height keeps the tallest one. For example,
            // two 1920x1080 screens and one 1280x1024 screen give "5120x1080" with a monitor count
            // of 3.
            int width = 0;
            int height = 0;
            int monitorCount = 0;

            // If enumerating screens throws, the totals gathered so far are still reported. With
            // no screen read at all, the text is "0x0" and the count is 0.
            try
            {
                foreach (Screen screen in Screen.AllScreens)
                {
                    width += screen.Bounds.Width;

                    height = Math.Max(height, screen.Bounds.Height);

                    monitorCount++;
                }
            }
            catch
            { }

            resolution = width.ToString() + "x" + height.ToString();

            // Built the same way as the SQL version key: license holder, upper-cased machine name
            // and admin server name, joined by underscores.
            customerName = ApplicationGlobal.License.LicensedTo;
            customerName += "_";

            customerName += Environment.MachineName.ToUpper();

            customerName += "_";

            customerName += ApplicationGlobal.AdministrationSettings.DbInfo.ServerName;

            customerName = MelveTor.Tools.StringTools.MaxStringLength(customerName, 255);

            DateTime buildDate = LanbeLia.Tools.MiscTools.GetApplicationVersion();

            // Unlike SendSqlVersionInfo, this send has no surrounding try, so an exception from
            // the wrapper reaches the caller.
            MelveTor.UpdateLog.UpdateLogWrapper wrapper = new MelveTor.UpdateLog.UpdateLogWrapper(ApplicationGlobal.License, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.AdministrationSettings);
            wrapper.SendWebResolutionInfo(ApplicationGlobal.ApplicationConstants.ApplicationType, customerName, resolution, monitorCount, ApplicationGlobal.License.LicensedTo, buildDate);
        }

        /// <summary>
        /// send email service data to update log, if applicable
        /// </summary>
        private void SendEmailServiceData()
        {
            if (ApplicationGlobal.License == null ||
                ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.Free)
            {
                return;
            }

            // Only an email service setup with a non-blank server name is reported. Any other
            // email system type, or a blank or whitespace server name, ends the method.
            if (ApplicationGlobal.ApplicationDatabaseSettings.EmailSystemType != MelveTor.EmailSystemType.EmailService ||
                string.IsNullOrWhiteSpace(ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer))
            {
                return;
            }

            // The lambda reads the global settings when the new thread runs and passes them in.
            // The thread is a default foreground thread, so the caller does not wait for the email
            // service to answer.
            Thread thread = new Thread(() => LoadEmailServiceDataAndSend(ApplicationGlobal.ApplicationDatabaseSettings, ApplicationGlobal.ApplicationConstants, ApplicationGlobal.License, ApplicationGlobal.AdministrationSettings));
            thread.Start();
        }

        /// <summary>
        /// Builds a key from the license holder and the application type description, then tries to
        /// read the email service build date. The finally block sends whatever value was reached,
        /// even if the attempt threw.
        /// </summary>
        private void LoadEmailServiceDataAndSend(MelveTor.Settings.ApplicationDatabaseSettings appDbSettings, LanbeLia.Settings.ApplicationConstants appConstants, MelveTor.Licensing.ProgramLicense license, MelveTor.Settings.AdministrationSettings adminSettings)
        {
            string emailServiceServer = appDbSettings.EmailServiceServer;
            int appTypeEnum = (int)appConstants.ApplicationType;
            // This stays "Unable to Connect" when CanConnectToEmailService is false or the check
            // throws. A reachable service with no build date sends an empty string instead.
            string emailServiceBuildDate = "Unable to Connect";

            string licensedTo = license.LicensedTo;
            string customerName = string.Empty;

            customerName = licensedTo;

            customerName += "_";
            // Unlike the other senders, this key uses the application type description rather than
            // the machine and server names, and no length limit is applied.
            customerName += appConstants.ApplicationType.GetDescription();

            // The try has only a finally block. The send always runs, and any exception from the
            // connect or build date call then continues out of this method on the worker thread.
            try
            {
                if (MelveTor.Tools.Email.BRALANOREmailServerClient.CanConnectToEmailService(emailServiceServer))
                {
                    MelveTor.Tools.Email.BRALANOREmailServerClient client = MelveTor.Tools.Email.BRALANOREmailServerClient.GetEmailServiceClient(emailServiceServer);

                    DateTime? version = client.GetEmailServiceBuildDate();

                    if (version != null)
                    {
                        emailServiceBuildDate = version.ToString();
                    }
                    else
                    {
                        emailServiceBuildDate = "";
                    }
                }
            }
            finally
            {
                // The wrapper is built from the passed license and application type but from the
                // global administration settings rather than the adminSettings parameter.
                MelveTor.UpdateLog.UpdateLogWrapper wrapper = new MelveTor.UpdateLog.UpdateLogWrapper(license, appConstants.ApplicationType, ApplicationGlobal.AdministrationSettings);
                wrapper.SendEmailServiceData(customerName, licensedTo, appTypeEnum, emailServiceServer, emailServiceBuildDate);
            }
        }
        #endregion


        #region WebTipOfTheDay

        /// <summary>
        /// show a random web tip of the day
        /// </summary>
        private void ShowWebTips()
        {
            // Applications whose constants turn tips off skip both paths. Otherwise the user's
            // ShowWebTips setting picks between counting all tips and counting only important
            // tips.
            if (!ApplicationGlobal.ApplicationConstants.UseTipOfTheDay)
            {
                return;   // web tips aren't presented for this app
            }

            if (ApplicationGlobal.UserApplicationSettings.ShowWebTips)
            {
                ShowWebTipsOptionEnabled();
            }
            else
            {
                ShowWebTipsOptionDisabled();
            }
        }

        /// <summary>
        /// Asks the wrapper for the number of tips available for the last viewed order id, applies
        /// the official payments message check, and opens the viewer with its last argument false.
        /// ShowWebTipsOptionDisabled follows the same flow with important tips only and true.
        /// </summary>
        private void ShowWebTipsOptionEnabled()
        {
            MelveTor.UpdateLog.UpdateLogWrapper wrapper = new MelveTor.UpdateLog.UpdateLogWrapper(ApplicationGlobal.License, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.AdministrationSettings);

            // This is -1 when the user has no stored row or the lookup fails. It is one past the
            // payments message id when that message is being skipped.
            long lastWebTipOrderId = GetLastWebTipOfTheDayViewedId();

            int tipsAvailable = wrapper.GetNumberOfWebTipOfTheDay(lastWebTipOrderId); // check how many tips are available

            // Zero tips ends here. When exactly one tip is available and the last viewed id is at
            // or before the payments message's order id, that tip is taken to be the payments
            // message. If that message is not to be shown, a second count starting one past its
            // order id decides whether anything remains.
            if (tipsAvailable == 0)
            {
                return;
            }

            // is there a tip waiting to be viewed?
            if ((tipsAvailable == 1) && (lastWebTipOrderId <= WebTipOfTheDayViewer.GetOfficalPaymentsMessageOrderId()))
            {
                // don't show tip, only "official payments" message is currently available
                if (!WebTipOfTheDayViewer.ShowOfficialPaymentsMessage())
                {
                    // the official payment message is being skipped, get next message
                    int nextImportantTip = wrapper.GetImportantNumberOfWebTipOfTheDay(WebTipOfTheDayViewer.GetOfficalPaymentsMessageOrderId() + 1);

                    // Zero after the skip means the payments message was the only pending tip, so
                    // no dialog opens. Any other value falls through to the viewer.
                    if (nextImportantTip == 0)
                    {
                        // no more tips
                        return;
                    }
                }
            }

            // The viewer receives the last viewed id and opens modally. The using block disposes
            // it once the dialog closes.
            using (WebTipOfTheDayViewer viewer = new WebTipOfTheDayViewer(ApplicationGlobal.ApplicationConstants.ApplicationType, null, lastWebTipOrderId, false))
            {
                viewer.ShowDialog();
            }
        }

        /// <summary>
        /// Same flow as the enabled path, but it counts only important tips both times and opens
        /// the viewer with its last argument true.
        /// </summary>
        private void ShowWebTipsOptionDisabled()
        {
            MelveTor.UpdateLog.UpdateLogWrapper wrapper = new MelveTor.UpdateLog.UpdateLogWrapper(ApplicationGlobal.License, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.AdministrationSettings);

            long lastWebTipOrderId = GetLastWebTipOfTheDayViewedId();

            // Only important tips are counted here, so this path can still show a dialog when the
            // user has tips switched off.
            int importantWebTips = wrapper.GetImportantNumberOfWebTipOfTheDay(lastWebTipOrderId);

            if (importantWebTips == 0)
            {
                return;
            }

            // is there a tip waiting to be viewed?
            if ((importantWebTips == 1) && (lastWebTipOrderId <= WebTipOfTheDayViewer.GetOfficalPaymentsMessageOrderId()))
            {
                // don't show tip, only "official payments" message is currently available
                if (!WebTipOfTheDayViewer.ShowOfficialPaymentsMessage())
                {
                    // the official payment message is being skipped, get next message
                    int nextImportantTip = wrapper.GetImportantNumberOfWebTipOfTheDay(WebTipOfTheDayViewer.GetOfficalPaymentsMessageOrderId() + 1);

                    if (nextImportantTip == 0)
                    {
                        // no more tips
                        return;
                    }
                }
            }

            // Identical to the enabled path's viewer except that the last constructor argument is
            // true.
            using (WebTipOfTheDayViewer viewer = new WebTipOfTheDayViewer(ApplicationGlobal.ApplicationConstants.ApplicationType, null, lastWebTipOrderId, true))
            {
                viewer.ShowDialog();
            }
        }

        /// <summary>
        /// Reads lastWebTipID for the current user and application type from UserLastWebTipIDs in
        /// the admin database, using the first row if several match. Any exception, including a
        /// failed connection, leaves the result at -1.
        /// </summary>
        private long GetLastWebTipOfTheDayViewedId()
        {
            long ret = -1;

            try
            {
                using (MelveTor.Data.SqlClient.LorreviaConnection con = new MelveTor.Data.SqlClient.LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
                {
                    con.Open();

                    LorreviaProvider provider = con.Provider;

                    // The provider delimits the column names and values for its database type,
                    // building a WHERE clause of user name AND application type.
                    string qry = provider.DelimitEqual("userName", ApplicationGlobal.User.Username) + " AND ";
                    qry += provider.DelimitEqual("application", ApplicationGlobal.ApplicationConstants.ApplicationType);

                    DataTable dt = MelveTor.Tools.DataTools.GetDataTable(con, null, "SELECT * from UserLastWebTipIDs WHERE " + qry);

                    if (dt.Rows.Count > 0)
                    {
                        // The stored value is converted with DataTools.ToType to a long before the
                        // payments message check below.
                        ret = DataTools.ToType<long>(dt.Rows[0]["lastWebTipID"]);
                    }

                    // check if past the Official Payment Message
                    if (ret == WebTipOfTheDayViewer.GetOfficalPaymentsMessageOrderId() && !WebTipOfTheDayViewer.ShowOfficialPaymentsMessage())
                    {
                        // When the stored id equals the payments message's order id and that
                        // message is not to be shown, the id moves one past it. For example, a
                        // stored id of 7 with a message id of 7 returns 8, so callers treat the
                        // message as already seen.
                        ret++;
                    }
                }
            }
            catch
            { }

            return ret;
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Hides developer backup and database creation items. Nothing here sets them visible, so
        /// they keep their designer state only when a debugger is attached and the license is
        /// missing or free.
        /// </summary>
        private void AddBackupToBlankIfDebugging()
        {
            // The hide branch runs for any paid license or when no debugger is attached. For
            // example, a free license without a debugger still hides the items.
            if ((ApplicationGlobal.License != null && ApplicationGlobal.License.LicenseType != LicenseType.Free) || !Debugger.IsAttached)
            {
                // don't worry about it
                backupToBlankToolStripMenuItem1.Visible = false;
                tsiNewBanksDatabase.Visible = false;

                backupToBlankBankToolStripMenuItem1.Visible = false;
                backupToDemoBankToolStripMenuItem1.Visible = false;
                backupWithoutBankToolStripMenuItem1.Visible = false;
            }

            // Also hidden when there is no logged-in user, which keeps the EnterpriseAdministrator
            // read off a null user.
            if (ApplicationGlobal.User == null || !ApplicationGlobal.User.EnterpriseAdministrator)
            {
                // only show this developer level backup feature to enterprise admins
                createDefaultXMLFile.Visible = false;
            }
        }

        /// <summary>
        /// Turns off automatic tooltips on four status bar items and attaches the shared hover
        /// handlers to them. Nothing runs once the form is logged out.
        /// </summary>
        private void SetupToolTipsOnStatusBarButtons()
        {
            if (LoggedOut)
            {
                return;
            }

            // remove toolstrip buttons on statusbar and replace with hoverable links
            ToolStripItem itemSupport = StatusBar.Items.Cast<ToolStripItem>().FirstOrDefault(tsi => tsi.Text == "Support Community");

            // messages are shown based on differenct conditions, so voided messages will be null
            if (itemSupport != null)
            {
                // Items are found by their display Text, so changing a button's Text makes this
                // block skip it without error. AutoToolTip is switched off so the fixed
                // ToolTipText is used instead of one derived from the item text.
                itemSupport.AutoToolTip = false;
                itemSupport.ToolTipText = "Support Community";

                // Removing the handlers before adding them leaves exactly one subscription per
                // item, however many times this method runs. Removing a handler that was never
                // added does nothing in C#.
                itemSupport.MouseEnter -= statusBarItem_MouseEnter;
                itemSupport.MouseLeave -= statusBarItem_MouseLeave;

                itemSupport.MouseEnter += statusBarItem_MouseEnter;
                itemSupport.MouseLeave += statusBarItem_MouseLeave;
            }

            // remove toolstrip buttons on statusbar and replace with hoverable links
            ToolStripItem tsiMessages = StatusBar.Items.Cast<ToolStripItem>().FirstOrDefault(tsi => tsi.Text == "Messages");

            // messages are shown based on differenct conditions, so voided messages will be null
            if (tsiMessages != null)
            {
                // Same treatment as the support item: a fixed tooltip, and remove-then-add so the
                // hover handlers are attached exactly once.
                tsiMessages.AutoToolTip = false;
                tsiMessages.ToolTipText = "Messages";

                tsiMessages.MouseEnter -= statusBarItem_MouseEnter;
                tsiMessages.MouseLeave -= statusBarItem_MouseLeave;

                tsiMessages.MouseEnter += statusBarItem_MouseEnter;
                tsiMessages.MouseLeave += statusBarItem_MouseLeave;
            }

            // remove toolstrip buttons on statusbar and replace with hoverable links
            ToolStripItem tsiUpdates = StatusBar.Items.Cast<ToolStripItem>().FirstOrDefault(tsi => tsi.Text == "Updates");

            // show popup messages on hover
            if (tsiUpdates != null)
            {
                // The updates item gets the same single-subscription hover handlers, or is skipped
                // when no item has that text.
                tsiUpdates.AutoToolTip = false;
                tsiUpdates.ToolTipText = "Updates";

                tsiUpdates.MouseEnter -= statusBarItem_MouseEnter;
                tsiUpdates.MouseLeave -= statusBarItem_MouseLeave;

                tsiUpdates.MouseEnter += statusBarItem_MouseEnter;
                tsiUpdates.MouseLeave += statusBarItem_MouseLeave;
            }

            // remove toolstrip buttons on statusbar and replace with hoverable links
            ToolStripItem tsiJournalEntries = StatusBar.Items.Cast<ToolStripItem>().FirstOrDefault(tsi => tsi.Text == "Journal Entries");

            // show popup messages on hover
            if (tsiJournalEntries != null)
            {
                // The journal entries item is matched by text like the others and is skipped when
                // it is absent.
                tsiJournalEntries.AutoToolTip = false;
                tsiJournalEntries.ToolTipText = "Journal Entries";

                tsiJournalEntries.MouseEnter -= statusBarItem_MouseEnter;
                tsiJournalEntries.MouseLeave -= statusBarItem_MouseLeave;

                tsiJournalEntries.MouseEnter += statusBarItem_MouseEnter;
                tsiJournalEntries.MouseLeave += statusBarItem_MouseLeave;
            }
        }

        /// <summary>
        /// Checks for the tray icon once right away, then lets the timer keep checking. The
        /// interval is 20 seconds while the icon is missing and 60 seconds once it exists.
        /// </summary>
        private void AddSystemTrayMenu()
        {
            CheckSystemTrayIcon();

            if (systemTrayIcon == null)
            {
                systemTrayCheckTimer.Interval = 20000;   // check every 20 seconds while there is no tray icon
            }
            else
            {
                systemTrayCheckTimer.Interval = 60000;   // check every 60 seconds once the tray icon exists
            }

            // Tick is added without a prior removal, so each call to this method adds another
            // handler to the same timer.
            systemTrayCheckTimer.Tick += systemTrayCheckTimer_Tick;
            systemTrayCheckTimer.Start();
        }

        /// <summary>
        /// Fills only empty values. The admin server and program server fall back to the default
        /// server name, and the admin database name falls back to "Admin".
        /// </summary>
        private void AutoFillDefaultSettingsForDemoIfEmpty()
        {
            if (string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.AdminDatabaseServer))
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = MelveTor.Tools.DbDefaultTools.DefaultSrvName();
            }

            if (string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.AdminDatabaseName))
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabaseName = "Admin";
            }

            if (string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.DatabaseServer))
            {
                // An empty program server also sets the first-load flag and the database name that
                // the first load uses.
                ApplicationGlobal.DatabaseSettings.DatabaseServer = MelveTor.Tools.DbDefaultTools.DefaultSrvName();

                // pick up test instance
                _UseFirstLoadDatabase = true;
                _FirstLoadDemoDatabase = "Examples_Test";
            }
        }

        /// <summary>
        /// load up demos if applicable
        /// </summary>
        private void LoadDemoDatabases()
        {
            // The status text is reported at step 50 of the splash progress.
            startupProgress.UpdateStatus("Loading demo databases...", 50);

            using (LanbeLia.Dialog.Common.ProgressDialog dialog = new LanbeLia.Dialog.Common.ProgressDialog("Creating sample demo databases, this may take several minutes...", "Creating Sample Databases..."))
            {
                dialog.DisplayCancelButton = false;
                dialog.Style = ProgressBarStyle.Marquee;
                // The demo databases are created in LoadDemoDatabase_DoWork on the dialog's
                // background worker. ShowDialog blocks until that finishes, and the hidden cancel
                // button means the user cannot stop it.
                dialog.BackgroundWorker.DoWork += new DoWorkEventHandler(LoadDemoDatabase_DoWork);
                dialog.ShowDialog();

                // The worker's result is cast to ErrorCode. On failure, details go to the
                // expandable message box when present; otherwise only the message is shown.
                MelveTor.ErrorCode result = (MelveTor.ErrorCode)dialog.ProgressWorkerResult;

                if (!result.Success)
                {
                    if (string.IsNullOrEmpty(result.Details))
                    {
                        UserInterface.BMessageBox.ShowError(result.Message);
                    }
                    else
                    {
                        BMessageBoxWithDetails.Show(result.Message, "Error", result.Details, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
        }

        /// <summary>
        /// make sure the distributed transaction coordinator is running, if applicable
        /// </summary>
        private void CheckTransactionCoordinator()
        {
            // MSDTC is checked for every application type except None and Launcher, reported at
            // step 45.
            if (ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.None &&
                ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.Launcher)
            {
                startupProgress.UpdateStatus("Validating MSDTC service", 45);
                VerifyOrStartMSDTC();
            }
        }

        /// <summary>
        /// Returns false only when LoadLicense yields null. The None application type skips loading
        /// entirely and reports success with License left as it was.
        /// </summary>
        private bool LoadProgramLicense()
        {
            if (ApplicationGlobal.ApplicationConstants.ApplicationType == MelveTor.ApplicationType.None)
            {
                return true;
            }

            startupProgress.UpdateStatus("Loading Program License", 40);

            ApplicationGlobal.License = ProgramLicenseManager.LoadLicense(LicenseFilename, ApplicationGlobal.ApplicationConstants.ApplicationType);

            if (ApplicationGlobal.License == null)
            {
                return false;
            }

            // When there is no top-level form, the license still counts as loaded but the title
            // bar items are not added.
            if (TopLevelBRALANORForm != null)
            {
                TopLevelBRALANORForm.AddFogBugzTitleBarMenuItems();
            }

            return true;
        }

        /// <summary>
        /// Every step sits inside one try with an empty catch. A failed setting read, comparison,
        /// copy or reload leaves the license exactly as it was loaded.
        /// </summary>
        private void CopyLicenseFromSharedProgramFolderIfApplicable()
        {
            try
            {
                if (!ApplicationGlobal.AdministrationSettings.CopyLicenseFileFromSharedProgramFolder)
                {
                    return;
                }

                LicenseVerificationTools verificationTools = new LicenseVerificationTools();
                LicenseVeficiationResultWrapper compareResult = verificationTools.CompareSharedProgramFolderLicenseToLocalLicense(ApplicationGlobal.ApplicationSettings, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, ApplicationGlobal.License);

                // A shared licence that differs from the local one replaces it.
                if (compareResult._licenseCompareResultEnum == LicenseComparisonResult.licensesDoNotMatch)
                {
                    // The reload runs only after the copy reports Success. A failed copy keeps the
                    // local license file and the loaded license.
                    MelveTor.ErrorCode copyResult = verificationTools.CopyLicenseFromSharedProgramFolderToLocalFolder();

                    if (copyResult.Success)
                    {
                        verificationTools.ReloadProgramLicense();
                    }
                }
            }
            catch
            { }
        }
        #endregion


        #region Form Initialization

        /// <summary>
        /// Shows the splash only in interactive sessions. DoEvents lets it paint before the
        /// application constants and button states are set.
        /// </summary>
        private void InitializeApplicationConstants()
        {
            startupProgress.UpdateStatus("Initializing Application Settings", 0);
            if (Environment.UserInteractive)
            {
                startupProgress.Show();            // show splash screen
            }
            Application.DoEvents();

            // Constants are set before the font sizes and the three button toggles below, all of
            // which read ApplicationGlobal.ApplicationConstants.
            _Startup.SetApplicationConstants();
            LanbeLia.UserInterface.ControlTools.SetFontSize(mainMenu);
            LanbeLia.UserInterface.ControlTools.SetFontSize(toolStripMain);

            EnableUpdateManagerBtn();
            EnableSupportCommunityBtn();
            EnableJournalEntriesPostedBtn();
        }

        /// <summary>
        /// Shows the journal entry button and its separator only when the posting status manager is
        /// in use. Remove-then-add keeps a single Click handler across repeated calls.
        /// </summary>
        public void EnableJournalEntriesPostedBtn()
        {
            //enable journal entries button
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseJournalEntriesPostingStatusManager)
            {
                tspJournalEntryManager.Visible = true;
                tsbMessageSeparator.Visible = true;
                tspJournalEntryManager.Click -= tspJournalEntryManager_Click;
                tspJournalEntryManager.Click += tspJournalEntryManager_Click;
            }
            else
            {
                tspJournalEntryManager.Visible = false;
                tsbMessageSeparator.Visible = false;
            }
        }

        /// <summary>
        /// A null _Startup turns the click into a no-op instead of throwing.
        /// </summary>
        private void tspJournalEntryManager_Click(object sender, EventArgs e)
        {
            if (_Startup == null)
            {
                return;
            }

            _Startup.HandleJournalEntryManagerClick();
        }

        /// <summary>
        /// Caches the answer in the nullable _UsesEmailQueue. The first call checks whether the
        /// EmailQueue table exists and later calls return the cached value. Any exception caches
        /// false, so the check is not repeated for this form.
        /// </summary>
        private bool SupportsEmailQueue()
        {
            if (_UsesEmailQueue != null)
            {
                return _UsesEmailQueue.Value;
            }

            try
            {
                using (MelveTor.Data.SqlClient.LorreviaConnection connection = new MelveTor.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation))
                {
                    connection.Open();
                    IDbTransaction transaction = connection.BeginTransaction();
                    MelveTor.Tools.SchemaTools.SchemaHelper schemaHelper = new MelveTor.Tools.SchemaTools.SchemaHelper(connection, transaction);
                    // SchemaHelper is given both the open connection and the transaction started
                    // on it. The result is stored before the connection is disposed.
                    _UsesEmailQueue = schemaHelper.TableExists("EmailQueue");
                }
            }
            catch
            {
                _UsesEmailQueue = false;
            }

            return _UsesEmailQueue.Value;
        }

        /// <summary>
        /// Shows the queue button and both separators only when the EmailQueue table was found,
        /// attaching the Click handler exactly once.
        /// </summary>
        public void EnableEmailQueueBtn()
        {
            //enable email queue
            if (SupportsEmailQueue())
            {
                tspEmailQueueManager.Visible = true;
                tsbEmailSeparator.Visible = true;
                tsbEmailSeparator1.Visible = true;
                tspEmailQueueManager.Click -= tspEmailQueueManager_Click;
                tspEmailQueueManager.Click += tspEmailQueueManager_Click;
            }
            else
            {
                tspEmailQueueManager.Visible = false;
                tsbEmailSeparator.Visible = false;
                tsbEmailSeparator1.Visible = false;
            }
        }

        /// <summary>
        /// Runs the error count query on the UI thread. Zero shows an information box and stops.
        /// Otherwise the count is worded, so 1 gives "There is 1 email..." and 3 gives "There are 3
        /// emails...", and then the queue form opens modally.
        /// </summary>
        private void tspEmailQueueManager_Click(object sender, EventArgs e)
        {
            int count = GetEmailQueueErrorCount();

            // A failed count query also returns 0, so this message appears in that case too.
            if (count == 0)
            {
                UserInterface.BMessageBox.Show("There are no emails in the email queue with errors", "Email Queue Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string emailCount = "is 1 email";

            if (count != 1)
            {
                emailCount = string.Format("are {0} emails", count);
            }

            UserInterface.BMessageBox.Show(string.Format("There {0} in the email queue with errors.", emailCount), "Email Queue Status", MessageBoxButtons.OK, MessageBoxIcon.Error);

            using (BRALANOREmailQueueForm viewer = new BRALANOREmailQueueForm())
            {
                viewer.ShowDialog();
            }
        }

        /// <summary>
        /// Counts unposted journal entries on a background worker and sets the status icon in the
        /// completion handler. Nothing happens when the posting status manager is not in use.
        /// </summary>
        public void CheckJournalEntryPostingStatus()
        {
            if (!LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseJournalEntriesPostingStatusManager)
            {
                return;
            }

            using (BackgroundWorker worker = new MelveTor.Tools.BRALANORBackgroundWorker(this))
            {
                worker.DoWork += new DoWorkEventHandler(journalEntryStatusManager_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(journalEntryStatusManager_RunWorkerCompleted);
                worker.RunWorkerAsync();
            }
        }

        private void journalEntryStatusManager_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                bool customSql = false;
                // A custom count is tried first. When it reports customSql as false, the default
                // count of JournalEntries rows with posted equal to 0 replaces it.
                int countCustom = _Startup.GetCustomUpostedJournalEntryCount(ref customSql);

                if (!customSql)
                {
                    LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

                    string qry = string.Format("SELECT COUNT (1) FROM JournalEntries WHERE {0}={1}", provider.DelimitColumn("JournalEntries", "posted"), provider.DelimitValue(0));

                    countCustom = MelveTor.Tools.DataTools.ToType<int>(MelveTor.Tools.DataTools.ExecuteScalar(ApplicationGlobal.UserDatabaseSettings.DbInfo, qry));
                }

                // Any exception leaves e.Result unset, and the completion handler treats that as
                // zero unposted entries.
                e.Result = countCustom;
            }
            catch { }
        }

        private void journalEntryStatusManager_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int resultCount = 0;

            if (e != null)
            {
                if (e.Error == null)
                {
                    if (e.Result != null)
                    {
                        // A null event, a worker error or a null result all leave the count at 0,
                        // which shows the all-posted icon.
                        resultCount = (int)e.Result;
                    }
                }
            }

            if (resultCount > 0)
            {
                SetJournalEntryPostingStatusIcon(false);
            }
            else
            {
                SetJournalEntryPostingStatusIcon(true);
            }
        }

        /// <summary>
        /// True shows the posted image and disables the button. False shows the not-posted image
        /// and enables the button so the manager can be opened.
        /// </summary>
        public void SetJournalEntryPostingStatusIcon(bool showAllEntriesPosted)
        {
            if (showAllEntriesPosted)
            {
                tspJournalEntryManager.Image = Resource.ExclamationPosted;
                tspJournalEntryManager.Enabled = false;
            }
            else
            {
                tspJournalEntryManager.Image = Resource.ExclamationNotPosted;
                tspJournalEntryManager.Enabled = true;
            }
        }

        /// <summary>
        /// Runs only when the EmailQueue table exists, then counts errored emails on a background
        /// worker and sets the icon when it completes.
        /// </summary>
        public void CheckEmailQueueStatus()
        {
            if (!SupportsEmailQueue())
            {
                return;
            }

            using (BackgroundWorker worker = new MelveTor.Tools.BRALANORBackgroundWorker(this))
            {
                worker.DoWork += new DoWorkEventHandler(emailQueueStatusManager_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(emailQueueStatusManager_RunWorkerCompleted);
                worker.RunWorkerAsync();
            }
        }

        private void emailQueueStatusManager_DoWork(object sender, DoWorkEventArgs e)
        {
            int count = GetEmailQueueErrorCount();

            e.Result = count;
        }

        /// <summary>
        /// Counts queue rows whose errorMessage has a data length above zero. Rows with a null or
        /// empty message are not counted, and any exception returns 0.
        /// </summary>
        private int GetEmailQueueErrorCount()
        {
            int count = 0;
            try
            {
                string qry = "SELECT COUNT(1) FROM EmailQueue WHERE datalength(errorMessage) > 0 ";

                count = DataTools.ToType<int>(DataTools.ExecuteScalar(ApplicationGlobal.DatabaseSettings.ConnectionInformation, qry));
            }
            catch { }

            return count;
        }

        private void emailQueueStatusManager_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int resultCount = 0;

            if (e != null)
            {
                if (e.Error == null)
                {
                    if (e.Result != null)
                    {
                        // ObjectExtensions.ToType converts the boxed result. A null event, an
                        // error or a null result leave 0, which disables the button.
                        resultCount = ObjectExtensions.ToType<int>(e.Result);
                    }
                }
            }

            SetEmailQueueStatusIcon(resultCount);
        }

        /// <summary>
        /// Zero errors disables the button, and any other count enables it so the queue can be
        /// opened. The image is EmailError in both branches.
        /// </summary>
        public void SetEmailQueueStatusIcon(int errorCount)
        {
            if (errorCount == 0)
            {
                tspEmailQueueManager.Image = Resource.EmailError;
                tspEmailQueueManager.Enabled = false;
            }
            else
            {
                tspEmailQueueManager.Image = Resource.EmailError;
                tspEmailQueueManager.Enabled = true;
            }
        }

        /// <summary>
        /// update the label of the FAQ menu to match target application
        /// </summary>
        private void SetFaqMenuText()
        {
            // The menu text embeds the application name from the constants, giving "FAQ - Frequent
            // Questions for" followed by that name.
            fAQToolStripMenuItem.Text = string.Format("FAQ - Frequent Questions for {0}", ApplicationGlobal.ApplicationConstants.ApplicationName);
        }

        private void EnableProgramSecurityDocumentDownload()
        {
            bool enable = false;
            // Enabled for enterprise administrators, or for users whose SecurityAccess entry for
            // the current application type is Supervisor. This reads ApplicationGlobal.User
            // without a null check.
            if (ApplicationGlobal.User.EnterpriseAdministrator || ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] == MelveTor.Security.User.SecurityAccess.Supervisor)
            {
                enable = true;
            }

            tspDownloadUserSecuritySettings.Visible = enable;
            userSecuritySettingsToolStripMenuItem.Visible = enable;
        }

        private void EnableSupportCommunityBtn()
        {
            // When the community is shut down, the method returns before touching any visibility.
            // It only ever shows the buttons and never hides them, so their designer state stands
            // otherwise.
            if (GetSatisfactionConstants.CommunityIsShutdown)
            {
                return;
            }

            if (ApplicationGlobal.ApplicationConstants.ShowSupportCommunityButton)
            {
                tsbMessageSeparator.Visible = true;
                tsbSupportCommunity.Visible = true;
                tsbOnlineCommunity.Visible = true;
            }
        }

        #endregion
    }
}
