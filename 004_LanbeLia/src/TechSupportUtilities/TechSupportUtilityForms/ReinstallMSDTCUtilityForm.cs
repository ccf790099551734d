/*
 * Guides the user through repairing the local distributed transaction coordinator service, and
 * runs a diagnostics pass that builds a text report. Step links 1 and 2 run msdtc.exe with
 * -uninstall and -install. Step 3 opens firewall access, then corrects registry values and starts
 * or restarts the service inside a bounded retry loop. Step 4 hands off to TestMSDTCUtility. The
 * diagnostics link calls RunDiagnostics, which clears errorList and _DiagnosticOutput, then runs a
 * chain of checks and repairs that all append through WriteOutput and may add codes to errorList;
 * the handler then shows the report and, with consent, uploads it over FTP.
 */
namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using LanbeLia.Controls;
    using LanbeLia.Dialog.Base;
    using LanbeLia.Settings;
    using LanbeLia.Tools;
    using LanbeLia.UserInterface;
    using MelveTor;
    using MelveTor.Data;
    using MelveTor.Data.SqlClient;
    using MelveTor.DataSets;
    using Microsoft.Win32;
    using System.Net;
    using MelveTor.Tools;
    using System.Transactions;
    using MelveTor.ProgramLinking;
    using System.ServiceProcess;
    using LanbeLia.Controls.Common;

    public partial class ReinstallMSDTCUtilityForm : BRALANORForm
    {
        #region // Fields

        /// <summary>
        /// Number of the last step whose confirmation the user accepted (1 to 3), null until then.
        /// It is assigned before that step's work runs, so it holds even when the work then fails.
        /// It is an instance field, so a newly opened form starts with no value again, and step 2
        /// is the only reader.
        /// </summary>
        private int? lastStepClicked;
        /// <summary>
        /// Error codes collected during one diagnostics run. RunDiagnostics clears it at the start,
        /// and if it is non-empty at the end the report lists the codes instead of the summary
        /// text. The same code can be added twice; for example, 1030 comes from both ReinstallMsdtc
        /// and RunDiagnostics.
        /// </summary>
        private List<string> errorList = new List<string>();
        /// <summary>
        /// Report text built by WriteOutput, one CRLF-terminated line per call. It is shown in the
        /// details box and is the content written to the uploaded file.
        /// </summary>
        private string _DiagnosticOutput = string.Empty;

        #endregion // Fields

        #region // Constructors and Destructors

        /// <summary>
        /// In the designer layout, the step headings, their descriptions and the four step links
        /// start with Visible set to false; only the intro text, the diagnostics heading, its
        /// description and its link start visible.
        /// </summary>
        public ReinstallMSDTCUtilityForm()
        {
            this.InitializeComponent();
            // Handlers are attached after InitializeComponent because the link label fields are
            // null until that call creates them.
            this.llDiagnostics.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llDiagnostics_LinkClicked);
            this.llStep1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llStep1_LinkClicked);
            this.llStep2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llStep2_LinkClicked);
            this.llStep3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llStep3_LinkClicked);
            this.llStep4.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llStep4_LinkClicked);
        }

        #endregion // Constructors and Destructors

        #region // Methods

        #region // Event Handlers

        #region // BLinkLabel Events

        /// <summary>
        /// Step 1 asks for confirmation, then runs msdtc.exe -uninstall from the system directory.
        /// If the process cannot be started, the error is shown with details and the method returns
        /// without the completion message.
        /// </summary>
        private void llStep1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult result = BMessageBox.ShowYesNoQuestion("This step will uninstall the MSDTC service.\n\nDo you wish to continue?");
            if (result != DialogResult.Yes)
            {
                return;
            }
            // Set before the process runs, so step 2 shows its reboot warning even if the
            // uninstall command failed to start.
            this.lastStepClicked = 1;
            try
            {
                // Run the following command:  msdtc.exe -uninstall
                string msdtcPath = Path.Combine(Environment.SystemDirectory, "msdtc.exe");
                // The exit code is never read. Any run that starts and ends is reported as
                // complete.
                ProcessStartInfo si = new ProcessStartInfo();
                si.FileName = msdtcPath;
                si.Arguments = "-uninstall";
                Process msdtc = new Process();
                msdtc.StartInfo = si;
                msdtc.Start();
                // WaitForExit has no timeout, so the UI thread is blocked until msdtc.exe ends.
                msdtc.WaitForExit();
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Unable to run the 'MSDTC.EXE -uninstall' command.", ex);
                return;
            }

            BMessageBox.ShowInformation("Step 1 is now complete.  Please reboot this machine before running step 2." +
                "\n\nNOTE: The next time the application is started you will likely receive an error message stating that you will not be able to run the journalization process.  This is expected and you can ignore this message.");
        }

        /// <summary>
        /// Step 2 runs msdtc.exe -install with the same confirm, run and report pattern as step 1.
        /// When step 1 was the last accepted step in this form instance, it first asks whether to
        /// go on without a reboot.
        /// </summary>
        private void llStep2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This placeholder value is never read; each path assigns a dialog result before
            // testing it.
            DialogResult result = DialogResult.No;
            if (this.lastStepClicked.HasValue)
            {
                // Only step 1 as the previous step triggers the extra prompt. After step 2 or 3,
                // or when no step has been run, it goes straight to the normal confirmation.
                if (this.lastStepClicked == 1)
                {
                    result = BMessageBox.ShowYesNoQuestion("You have already run step 1 but have not yet rebooted.  It is recommended you reboot before continuing.\n\nDo you wish to continue anyways?");
                    if (result != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }
            result = BMessageBox.ShowYesNoQuestion("This step will re-install the MSDTC service.\n\nDo you wish to continue?");
            if (result != DialogResult.Yes)
            {
                return;
            }
            // Recording step 2 here means a repeated click on step 2 no longer shows the reboot
            // warning.
            this.lastStepClicked = 2;
            try
            {
                // Run the following command:  msdtc.exe -install
                string msdtcPath = Path.Combine(Environment.SystemDirectory, "msdtc.exe");
                ProcessStartInfo si = new ProcessStartInfo();
                si.FileName = msdtcPath;
                si.Arguments = "-install";
                Process msdtc = new Process();
                msdtc.StartInfo = si;
                msdtc.Start();
                msdtc.WaitForExit();
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Unable to run the 'MSDTC.EXE -install' command.", ex);
                return;
            }

            BMessageBox.ShowInformation("Step 2 is now complete.  You may now run step 3.");
        }

        /// <summary>
        /// Step 3 asks for confirmation, records step 3, then configures and starts the service
        /// through VerifyOrStartMSDTC. The completion message appears after that call returns,
        /// whatever the outcome.
        /// </summary>
        private void llStep3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult result = DialogResult.No;
            result = BMessageBox.ShowYesNoQuestion("This step will configure the MSDTC service.\n\nDo you wish to continue?");
            if (result != DialogResult.Yes)
            {
                return;
            }
            this.lastStepClicked = 3;

            // This call reports its own failures in message boxes instead of throwing, so the
            // completion message below still follows a failed configuration.
            this.VerifyOrStartMSDTC();

            BMessageBox.ShowInformation("Step 3 has now completed.  You may now attempt step 4.  If step 4 fails you may need to reboot and run steps 3 and 4 again.");
        }

        /// <summary>
        /// Step 4 runs TestMSDTCUtility. It does not change lastStepClicked.
        /// </summary>
        private void llStep4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult result = DialogResult.No;
            result = BMessageBox.ShowYesNoQuestion("This step will run the 'Test Transactions' Tech Support Utility and may cause the program to hang for a few moments.\n\nDo you wish to continue?");
            if (result != DialogResult.Yes)
            {
                return;
            }
            // Any exception from Run is discarded; this handler shows no message of its own for
            // it.
            TestMSDTCUtility msdtcUtility = new TestMSDTCUtility();
            try
            {
                msdtcUtility.Run();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the firewall setup once, then loops through three phases: read seven registry
        /// values, rewrite only the ones that differ, then start or restart the service. tryCount
        /// is shared by all phases, and each retry starts again from the registry read. Every
        /// continue needs tryCount below 3 and raises it by one, so there are at most four passes.
        /// Example: a read that fails four times shows the read error on the fourth pass, then
        /// falls through to the write and service phases with tryCount already 3. Any failure there
        /// shows its message at once and ends the loop.
        /// </summary>
        private void VerifyOrStartMSDTC()
        {
            // Called before the loop, so retries do not repeat the firewall work.
            this.VerifyMSDTCFirewallSettings();
            // One retry budget for the whole method, not one per phase.
            int tryCount = 0;

            while (true)
            {
                // Reset on each pass. After a retry, a running service is restarted only if that
                // pass writes a value again.
                bool changesWereMade = false;

                // Set when any of the seven values differs from its target. It gates the write
                // phase.
                bool setReNewAccount = false;
                try
                {
                    // Check the registry settings for MSDTC.
                    RegistryKey securityKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC\Security");

                    // The four Security values must read as "1". OpenSubKey returns null for a
                    // missing key, so GetValue then throws, and control lands in the catch below.
                    if (securityKey.GetValue("NetworkDtcAccess").ToType<string>() != "1")
                    {
                        setReNewAccount = true;
                    }
                    if (securityKey.GetValue("NetworkDtcAccessInbound").ToType<string>() != "1")
                    {
                        setReNewAccount = true;
                    }
                    if (securityKey.GetValue("NetworkDtcAccessOutbound").ToType<string>() != "1")
                    {
                        setReNewAccount = true;
                    }
                    if (securityKey.GetValue("NetworkDtcAccessTransactions").ToType<string>() != "1")
                    {
                        setReNewAccount = true;
                    }
                    securityKey.Close();

                    // Under the MSDTC key, AllowOnlySecureRpcCalls and
                    // FallbackToUnsecureRPCIfNecessary must read as "0", and TurnOffRpcSecurity
                    // must read as "1".
                    RegistryKey dtcKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC");
                    if (dtcKey.GetValue("AllowOnlySecureRpcCalls").ToType<string>() != "0")
                    {
                        setReNewAccount = true;
                    }
                    if (dtcKey.GetValue("FallbackToUnsecureRPCIfNecessary").ToType<string>() != "0")
                    {
                        setReNewAccount = true;
                    }
                    if (dtcKey.GetValue("TurnOffRpcSecurity").ToType<string>() != "1")
                    {
                        setReNewAccount = true;
                    }
                    dtcKey.Close();
                }
                catch
                {
                    // A read failure retries at once with no delay. Once the budget is used, the
                    // message is shown and the method goes on; any flag set before the failure is
                    // kept.
                    if (tryCount < 3)
                    {
                        tryCount++;
                        continue;
                    }
                    else
                    {
                        BMessageBox.Show("Unable to read from the registry to check for the MSDTC service.  This could possibly result from not having administrator access to the machine.  If the MSDTC service is not running Journalization may not function properly.", "MSDTC Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // The keys are reopened with write access, and each value is checked again so that
                // only values still off target are written. SetValue with an int stores a DWORD.
                if (setReNewAccount)
                {
                    try
                    {
                        // Update to the correct registry settings for MSDTC.
                        RegistryKey securityKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC\Security", true);

                        if (securityKey.GetValue("NetworkDtcAccess").ToType<string>() != "1")
                        {
                            securityKey.SetValue("NetworkDtcAccess", 1);
                            changesWereMade = true;
                        }
                        if (securityKey.GetValue("NetworkDtcAccessInbound").ToType<string>() != "1")
                        {
                            securityKey.SetValue("NetworkDtcAccessInbound", 1);
                            changesWereMade = true;
                        }
                        if (securityKey.GetValue("NetworkDtcAccessOutbound").ToType<string>() != "1")
                        {
                            securityKey.SetValue("NetworkDtcAccessOutbound", 1);
                            changesWereMade = true;
                        }
                        if (securityKey.GetValue("NetworkDtcAccessTransactions").ToType<string>() != "1")
                        {
                            securityKey.SetValue("NetworkDtcAccessTransactions", 1);
                            changesWereMade = true;
                        }
                        securityKey.Close();

                        RegistryKey dtcKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\MSDTC", true);
                        if (dtcKey.GetValue("AllowOnlySecureRpcCalls").ToType<string>() != "0")
                        {
                            dtcKey.SetValue("AllowOnlySecureRpcCalls", 0);
                            changesWereMade = true;
                        }
                        if (dtcKey.GetValue("FallbackToUnsecureRPCIfNecessary").ToType<string>() != "0")
                        {
                            dtcKey.SetValue("FallbackToUnsecureRPCIfNecessary", 0);
                            changesWereMade = true;
                        }
                        if (dtcKey.GetValue("TurnOffRpcSecurity").ToType<string>() != "1")
                        {
                            dtcKey.SetValue("TurnOffRpcSecurity", 1);
                            changesWereMade = true;
                        }
                        dtcKey.Close();
                    }
                    catch
                    {
                        // A write failure uses the same shared budget, and its retry starts over
                        // at the read phase.
                        if (tryCount < 3)
                        {
                            tryCount++;
                            continue;
                        }
                        else
                        {
                            BMessageBox.Show("Unable to write to the registry to properly configure the MSDTC service.  This could possibly result from not having administrator access to the machine.  If the MSDTC service is not running Journalization may not function properly.", "MSDTC Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
                // Check the service status.
                try
                {
                    // The service controller is created by service name. If the service is not
                    // installed, reading Status throws, and the catch below handles it.
                    ServiceController svcController = new ServiceController("MSDTC");
                    // The service picks up registry changes only when it starts, so a running
                    // service is stopped and started again after any write. The stop is awaited
                    // for up to 30 seconds; if that times out or Start throws, the catch below
                    // retries after 100 ms.
                    if (changesWereMade || svcController.Status != ServiceControllerStatus.Running)
                    {
                        if (svcController.Status == ServiceControllerStatus.Running)
                        {
                            svcController.Stop();
                            svcController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                        }
                        svcController.Start();
                        // Refresh is needed because ServiceController caches Status. Without it,
                        // the check below would see the status read before Start.
                        svcController.Refresh();

                        // StartPending counts as success, so the method does not wait for the
                        // service to finish starting.
                        if (svcController.Status != ServiceControllerStatus.Running && svcController.Status != ServiceControllerStatus.StartPending)
                        {
                            if (tryCount < 3)
                            {
                                tryCount++;
                                Thread.Sleep(100);
                                continue;
                            }
                            else
                            {
                                BMessageBox.Show("Unable to start the MSDTC service.", "MSDTC Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                    }
                }
                catch
                {
                    // Covers failures from Stop, WaitForStatus and Start. It waits 100 ms before a
                    // retry, and once the budget is spent it shows a message instead.
                    if (tryCount < 3)
                    {
                        tryCount++;
                        Thread.Sleep(100);
                        continue;
                    }
                    else
                    {
                        BMessageBox.Show("Unable to start or configure the MSDTC service.", "MSDTC Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                // Reached when a pass completes, or after an exhausted budget has shown its
                // message.
                break;
            }
        }

        /// <summary>
        /// Does something only when the Windows Firewall is enabled. It authorizes msdtc.exe for
        /// all scopes and IP versions, and opens TCP port 135 only if that authorization returns
        /// true. Any exception is discarded and nothing is reported.
        /// </summary>
        private void VerifyMSDTCFirewallSettings()
        {
            try
            {
                if (!FirewallTools.IsFirewallEnabled())
                {
                    return;
                }

                string msdtcPath = Path.Combine(Environment.SystemDirectory, "msdtc.exe");
                if (!FirewallTools.AuthorizeApplication(
                    "MSDTC",
                    msdtcPath,
                    NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL,
                    NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY))
                {
                    return;
                }

                // Port 135 is the same port RemoteFirewallCheck probes on the database server.
                FirewallTools.GloballyOpenPort(
                    "MSDTC PORT 135",
                    135,
                    NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL,
                    NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP,
                    NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY
                    );
            }
            catch (Exception)
            { }
        }
        #endregion // BLinkLabel Events
        /// <summary>
        /// Runs the whole diagnostics pass on the UI thread, shows the report, then asks for
        /// consent with a checkbox confirmation. The upload runs only when the answer is Yes.
        /// </summary>
        private void llDiagnostics_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RunDiagnostics();
            BMessageBoxWithDetails.Show("MSDTC Diagnostics Results", "MSDTC Diagnostics", this._DiagnosticOutput);
            var dlgRes = BMessageBox.ShowCheckBoxConfirmation("Would you like to send the MSDTC results to Fabrikam?", "Send Results to Fabrikam", "Yes, I would like to send the results of this test to Fabrikam.");
            if (dlgRes == DialogResult.Yes)
            {
                // The file name comes from local time on a 12-hour clock with the AM/PM
                // designator, so runs in the same second produce the same name.
                var dateString = DateTime.Now.ToString("MM-dd-yyyy_hh_mm_ss_tt");
                var fileName = dateString + "_MSDTC_Results.txt";
                IxroZa ftpClient = null;
                string customerName = "Unknown";
                // The customer folder is the text after the last '/' in RemoteFTPPath, so
                // "a/b/Name" gives "Name". A path with no slash, or with its only slash at index 0
                // such as "/Name", keeps "Unknown". A trailing slash such as "a/b/" gives an empty
                // name, so the folder path ends in "/".
                if (ApplicationGlobal.ApplicationConstants.RemoteFTPPath.LastIndexOf('/') > 0)
                {
                    customerName = ApplicationGlobal.ApplicationConstants.RemoteFTPPath.Substring(ApplicationGlobal.ApplicationConstants.RemoteFTPPath.LastIndexOf('/') + 1);
                }
                string ftpPath = "/DotNet/MSDTC/" + customerName;
                try
                {
                    // The credentials come from FtpTools helpers that take the license. The
                    // passive, Win32 and proxy options are copied from the administration
                    // settings.
                    ftpClient = new IxroZa("ftp://ftp.fabrikam.example", FtpTools.DefaultN(ApplicationGlobal.License), FtpTools.DefaultP(ApplicationGlobal.License), 21, false);
                    ftpClient.UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP;
                    ftpClient.UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
                    ftpClient.BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;
                    ftpClient.RemotePath = ftpPath;
                    // The parent folder is ensured first, then the customer folder.
                    if (!ftpClient.DirectoryExists("DotNet/MSDTC"))
                    {
                        ftpClient.CreateDirectory("DotNet/MSDTC");
                    }
                    if (!ftpClient.DirectoryExists(ftpPath))
                    {
                        ftpClient.CreateDirectory(ftpPath);
                    }
                }
                catch (Exception)
                { return; }
                // Any failure while building the client or creating folders has already returned
                // through the catch above, so the upload is abandoned without a message.
                if (ftpClient == null) { return; }
                var tempFilePath = Path.GetTempFileName();
                try
                {
                    tempFilePath = Path.GetTempFileName();
                    tempFilePath = Path.ChangeExtension(tempFilePath, ".txt");
                    // CreateText creates or overwrites the .txt file. A write failure is
                    // swallowed, and the upload below still runs with whatever the file contains.
                    using (TextWriter tw = File.CreateText(tempFilePath))
                    {
                        try { tw.Write(this._DiagnosticOutput); }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
                try
                {
                    // If UploadFile throws, the outer catch skips the delete, and the temporary
                    // file stays on disk.
                    ftpClient.UploadFile(tempFilePath, fileName);
                    try
                    {
                        // A failed delete gets one more attempt after 500 ms; a second failure is
                        // ignored.
                        if (!string.IsNullOrEmpty(tempFilePath)) { File.Delete(tempFilePath); }
                    }
                    catch
                    {
                        try
                        {
                            Thread.Sleep(500);
                            if (!string.IsNullOrEmpty(tempFilePath)) { File.Delete(tempFilePath); }
                        }
                        catch (Exception) { } //Swallow the exception.  The user does not need to be troubled about it.
                    }
                }
                catch (Exception) { }
            }
        }
        #endregion // Event Handlers
        /// <summary>
        /// Builds a new report in a fixed order: local network info, a service check, a reinstall
        /// and recheck if the service would not start, a registry check with repair if needed, a
        /// server name lookup and ping, a server port probe, and a transaction test. The report
        /// ends with either the list of error codes or a summary. The checks after the service
        /// phase run even if the local service could not be started.
        /// </summary>
        private void RunDiagnostics()
        {
            // Both collections are cleared so that a second click does not carry over codes or
            // text from the last run.
            errorList.Clear();
            this._DiagnosticOutput = string.Empty;

            /////Get Local information...
            GetLocalInfo();

            bool doReinstall;
            bool bMsdtcWasProblem;

            // The arguments are named, so they bind by name; the declared order is isProblem then
            // doReinstall.
            CheckServiceStatus(
                attempts: 1,
                doReinstall: out doReinstall,
                isProblem: out bMsdtcWasProblem
                );


            // Example: at attempt 1 the service does not reach Running, which writes error 1041
            // and sets doReinstall. After the reinstall, attempt 2 writes 1042 if the service
            // still fails, and the block below adds 1030.
            if (doReinstall)
            {
                bMsdtcWasProblem = true;
                ///Try to reinstall MSDTC
                ReinstallMsdtc();

                ///Try to star the MSDDTC service
                CheckServiceStatus(
                    attempts: 2,
                    doReinstall: out doReinstall,
                    isProblem: out bMsdtcWasProblem
                    );

                // The service still would not start after the reinstall. 1030 can now appear twice
                // if ReinstallMsdtc also failed.
                if (doReinstall)
                {
                    WriteOutput();
                    WriteOutput("Error 1030: Could not install MSDTC Service");
                    errorList.Add("1030");
                }
            }

            ///Check the MSDTC registry settings.
            bool MSDTCRegistryOK = CheckMSDTCRegistrySettings();
            // The registry is rewritten only when the service is not flagged for reinstall. A
            // third status check follows, after which the problem flag is forced to true so that
            // the summary reports a correction.
            if (!MSDTCRegistryOK)
            {
                if (!doReinstall)
                {
                    ConfigureMSDTC();

                    ///Try to start the MSDDTC service
                    CheckServiceStatus(
                    attempts: 3,
                    doReinstall: out doReinstall,
                    isProblem: out bMsdtcWasProblem
                    );

                    bMsdtcWasProblem = true;
                }
            }

            WriteOutput();
            WriteOutput();
            WriteOutput("********** SERVER INFO **********");
            ///Take the server name...
            string serverName = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
            ///Trim off instance name, if needed...
            int serverPos = serverName.IndexOf('\\');
            // The instance name is cut off, so "SQL01\INST" becomes "SQL01". A name that starts
            // with a backslash (index 0) is kept whole.
            if (serverPos > 0)
            {
                serverName = serverName.Substring(0, serverPos);
            }
            ///If localhost, change to machine name, since localhost is same as client machine name...
            if (serverName.ToLower() == "(local)" || serverName == ".")
            {
                serverName = "Localhost";
            }
            // "(local)" and "." were first mapped to "Localhost", so this case-insensitive test
            // turns them, and any spelling of localhost, into the lowercase machine name.
            if (serverName.ToLower() == "localhost")
            {
                serverName = Environment.MachineName.ToLower();
            }
            WriteOutput();
            // The name lookup, the port probe and the transaction test each write their own part
            // of the report, in this order.
            ipLookup(serverName);

            /////Check for remote firewall block
            RemoteFirewallCheck(serverName);

            /////Test for active transaction
            TestTransactions();

            // Any code at all replaces the summary with the code list. Without codes,
            // bMsdtcWasProblem chooses between the "corrected" and "no issues" messages.
            if (errorList.Count > 0)
            {
                WriteOutput();
                WriteOutput("Error List: ");
                foreach (string s in errorList)
                {
                    WriteOutput(s);
                }
            }
            else
            {
                if (bMsdtcWasProblem)
                {
                    WriteOutput();
                    WriteOutput("!!!One or more problems with MSDTC were corrected!!!");
                    WriteOutput("Please retry the problem portion of the application.");
                }
                else
                {
                    WriteOutput();
                    WriteOutput("No non-correctable issues with MSDTC were found with this tool.");
                }
                WriteOutput("If trouble persists, please contact Fabrikam Tech Department for assistance.");
            }
        }

        /// <summary>
        /// Collects application types from shared database group rows that are linked and not
        /// deleted, and adds the current application's type and the administration type. For each
        /// type that qualifies, it opens one connection inside a single TransactionScope using
        /// ReadCommitted and a 10-second timeout. When two or more enlisted connections share a
        /// scope, System.Transactions escalates to a distributed transaction, and that is the path
        /// this test exercises.
        /// </summary>
        private void TestTransactions()
        {
            List<LorreviaConnection> connections = new List<LorreviaConnection>();
            try
            {
                ///Try to run the transactions as a Test...
                List<ApplicationType> linkedApps = new List<ApplicationType>();
                SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] groupDetails = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
                foreach (var group in groupDetails)
                {
                    // RowState is tested first, and the && short-circuits, so isLinked is never
                    // read on a deleted row, whose fields cannot be read.
                    if (group.RowState != DataRowState.Deleted && group.isLinked == 1)
                    {
                        linkedApps.Add((ApplicationType)group.application);
                    }
                }
                // The Contains checks keep the list free of duplicates, so each type opens at most
                // one connection.
                if (!linkedApps.Contains(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType)) { linkedApps.Add(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType); }
                if (!linkedApps.Contains(ApplicationGlobal.AdministrationSettings.DbInfo.ApplicationType)) { linkedApps.Add(ApplicationGlobal.AdministrationSettings.DbInfo.ApplicationType); }
                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = new TimeSpan(0, 0, 10);
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    for (int i = 0; i < linkedApps.Count; i++)
                    {
                        var type = linkedApps[i];
                        // A type qualifies if it is linked to the program, if it is the current
                        // application's type, or if it is LocalOnlyNoApplication.
                        if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(type) || ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType == type || type == ApplicationType.LocalOnlyNoApplication)
                        {
                            DatabaseConnectionInformation info = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                            // LocalOnlyNoApplication uses the administration database. Any other
                            // type that is not the current one is looked up through
                            // ExternalApplicationObjects, and a null result skips that type.
                            if (type == ApplicationType.LocalOnlyNoApplication) { info = ApplicationGlobal.AdministrationSettings.DbInfo; }
                            else if (ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType != type) { info = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, type); }
                            if (info != null)
                            {
                                LorreviaConnection sqlConnection = new LorreviaConnection(info);
                                // The connection is added before Open, so the finally block sees
                                // every connection that got this far. It closes only the ones
                                // whose State is Open.
                                connections.Add(sqlConnection);
                                sqlConnection.Open();
                            }
                        }
                    }
                    // Nothing is written, so completing the scope only ends the transaction once
                    // all connections are open.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // The message is matched by lowercase substring against two known texts, 2030 and
                // 2040. Any other failure is reported with its details but adds no code. The
                // return skips the success line, and the finally block still runs.
                WriteOutput("Failure While Testing Transactions:" + ExceptionTools.GetExceptionDetailsString(ex));
                if (ex.Message.ToLower().Contains("The partner transaction manager has disabled its support".ToLower()))
                {
                    WriteOutput("Error 2030: Server MSDTC is not configured.");
                    errorList.Add("2030");
                }
                else if (ex.Message.ToLower().Contains("is unavailable".ToLower()))
                {
                    WriteOutput("Error 2040: Server MSDTC service is not running.");
                    errorList.Add("2040");
                }
                return;
            }
            finally
            {
                foreach (var connection in connections)
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
            WriteOutput("The transaction test has run successfully.");
        }

        /// <summary>
        /// Compares nine values under the MSDTC keys and, only if the Wow6432Node Security key
        /// exists, the same nine under that path. Each mismatch or read error writes a report line
        /// and makes the result false. Nothing is written to the registry here. Registry paths are
        /// case-insensitive, so "Software" and "SOFTWARE" name the same key.
        /// </summary>
        private bool CheckMSDTCRegistrySettings()
        {
            /////Check MSDTC registry settings...
            /////4.0 and pre-4.0 registry paths are under different keys...
            /////...4.0
            object[] Msdtc4RegistryValues = new object[] {
                new string[] {@"Software\Microsoft\MSDTC", "TurnOffRpcSecurity", "1"},
                new string[] {@"Software\Microsoft\MSDTC", "FallbackToUnsecureRPCIfNecessary", "0"},
                new string[] {@"Software\Microsoft\MSDTC", "AllowOnlySecureRpcCalls", "0"},
                new string[] {@"SOFTWARE\Microsoft\MSDTC\Security", "NetworkDtcAccess", "1"},
                new string[] {@"SOFTWARE\Microsoft\MSDTC\Security", "AccountName", "NT AUTHORITY\\NetworkService"},
                new string[] {@"SOFTWARE\Microsoft\MSDTC\Security", "NetworkDtcAccessClients", "1"},
                new string[] {@"SOFTWARE\Microsoft\MSDTC\Security", "NetworkDtcAccessInbound", "1"},
                new string[] {@"SOFTWARE\Microsoft\MSDTC\Security", "NetworkDtcAccessOutbound", "1"},
                new string[] {@"SOFTWARE\Microsoft\MSDTC\Security", "NetworkDtcAccessTransactions", "1"},
            };


            bool IsOK = true;

            foreach (object setting in Msdtc4RegistryValues)
            {
                string[] sa = (string[])setting;
                try
                {
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(sa[0], true);
                    // A stored DWORD 1 boxes to an int whose ToString gives "1". A missing value
                    // makes GetValue return null, and ToString then throws; a missing key makes rk
                    // null and throws. Both cases end in the catch below as an error line.
                    string val = rk.GetValue(sa[1]).ToString();
                    if (val != sa[2])
                    {
                        WriteOutput("Registry Key '" + sa[1] + "' in '" + sa[0] + "' has a value of '" + val + "' (expected: '" + sa[2] + "')");
                        IsOK = false;
                    }
                    rk.Close();
                }
                catch (Exception ex)
                {
                    WriteOutput("Error reading Registry Key '" + sa[1] + "' in '" + sa[0] + "': " + ExceptionTools.GetExceptionDetailsString(ex));
                    IsOK = false;
                }

            }

            /////...pre-4.0
            object[] prev4RegistryValues = new object[] {
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC", "TurnOffRpcSecurity", "1"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC", "FallbackToUnsecureRPCIfNecessary", "0"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC", "AllowOnlySecureRpcCalls", "0"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC\Security", "NetworkDtcAccess", "1"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC\Security", "AccountName", "NT AUTHORITY\\NetworkService"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC\Security", "NetworkDtcAccessClients", "1"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC\Security", "NetworkDtcAccessInbound", "1"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC\Security", "NetworkDtcAccessOutbound", "1"},
                new string[] {@"Software\Wow6432Node\Microsoft\MSDTC\Security", "NetworkDtcAccessTransactions", "1"},
            };

            // Presence is tested with a read-only open; a null result means the key is absent.
            bool bPre4xKeyFound = false;

            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Microsoft\MSDTC\Security", false);
                if (rk == null)
                {
                    bPre4xKeyFound = false;
                }
                else
                {
                    bPre4xKeyFound = true;
                    rk.Close();
                }
            }
            catch
            {
                bPre4xKeyFound = false;
            }

            if (bPre4xKeyFound)
            {
                foreach (object setting in prev4RegistryValues)
                {
                    string[] sa = (string[])setting;
                    try
                    {
                        RegistryKey rk = Registry.LocalMachine.OpenSubKey(sa[0], true);
                        string val = rk.GetValue(sa[1]).ToString();
                        if (val != sa[2])
                        {
                            WriteOutput("Registry Key '" + sa[1] + "' in '" + sa[0] + "' has a value of '" + val + "' (expected: '" + sa[2] + "')");
                            IsOK = false;
                        }
                        rk.Close();
                    }
                    catch (Exception ex)
                    {
                        WriteOutput("Error reading Registry Key '" + sa[1] + "' in '" + sa[0] + "': " + ExceptionTools.GetExceptionDetailsString(ex));
                        IsOK = false;
                    }

                }
            }

            // The success line appears only when every compared value matched, across both paths.
            if (IsOK)
            {
                WriteOutput("All MSDTC registry settings set as expected.");
            }
            return IsOK;
        }

        /// <summary>
        /// Probes TCP port 135 on the database server. A failed connect throws and is reported with
        /// its details, not as error 2010. Neither branch adds a code to errorList.
        /// </summary>
        private void RemoteFirewallCheck(string server)
        {
            System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient();
            client.ReceiveTimeout = 3000;
            try
            {
                client.Connect(server, 135);
                if (client.Connected)
                {
                    client.Close();
                    WriteOutput();
                    WriteOutput("Server Firewall MSDTC port is OPEN");
                }
                else
                {
                    WriteOutput("Error 2010: Probable server firewall block detected.");
                }
            }
            catch (Exception ex)
            {
                WriteOutput("Failure Establishing Connection Attempt:" + ExceptionTools.GetExceptionDetailsString(ex));
            }
        }




        /////////////////////////////
        /////Begin diagnostics testing methods

        private void WriteOutput()
        {
            WriteOutput(string.Empty);
        }
        /// <summary>
        /// Trim strips leading and trailing whitespace, so any indentation passed in is lost. An
        /// empty string adds a blank line.
        /// </summary>
        private void WriteOutput(string line)
        {
            _DiagnosticOutput += line.Trim();
            _DiagnosticOutput += "\r\n";
        }

        /// <summary>
        /// Writes this computer's name and its addresses, then compares them with the DNS result
        /// for the machine name, then checks the local firewall. Adapters are limited to Ethernet
        /// types whose name does not contain "vmware" in any case, so wireless adapters are
        /// skipped. Error 1010 means no address was listed, 1011 means the DNS comparison failed,
        /// and 2010 means the firewall is enabled. The 2010 case returns early.
        /// </summary>
        private void GetLocalInfo()
        {
            int countIP = 1;
            string ip1 = null;
            bool fMatchFound = false;

            WriteOutput("********** INFO FOR THIS COMPUTER ***********");
            WriteOutput();
            ///Computer name...
            WriteOutput("Computer Name: " + Environment.MachineName);

            ///All IP addresses on this computer...
            WriteOutput("Actual IP Address(es):");
            var allNICs = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (var nic in allNICs)
            {
                var prop = nic.GetIPProperties();
                if (!nic.Name.ToLower().Contains("VMware".ToLower()) && nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet)
                {
                    foreach (var addr in prop.UnicastAddresses)
                    {
                        if (addr.Address == null || addr.Address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)
                        {
                            // The first four address bytes are written as dotted text, such as
                            // 192.168.1.5.
                            byte[] actualbytes = addr.Address.GetAddressBytes();
                            // countIP starts at 1 and rises after each listed address, so the
                            // first address listed is the one kept as ip1. A value still at 1
                            // after the loop means none were listed.
                            if (countIP == 1)
                            {
                                ip1 = actualbytes[0].ToString() + "." + actualbytes[1].ToString() + "." + actualbytes[2].ToString() + "." + actualbytes[3].ToString();
                            }
                            WriteOutput(actualbytes[0].ToString() + "." + actualbytes[1].ToString() + "." + actualbytes[2].ToString() + "." + actualbytes[3].ToString());
                            countIP++;
                        }
                    }
                }
            }

            if (countIP == 1)
            {
                WriteOutput();
                WriteOutput("Error 1010: No local IP Addresses found");
                errorList.Add("1010");
            }

            WriteOutput();

            ///IPs in NIC according the actual device...
            WriteOutput("Address(es) on Network:");
            var localAddrsActual = Dns.GetHostAddresses(Environment.MachineName);
            countIP = 1;
            foreach (var addrActual in localAddrsActual)
            {
                ///Check the NIC IP address against the actual IP address(es)...
                if (countIP == 1 && addrActual.ToString() == ip1)
                {
                    fMatchFound = true;
                }
                if (!addrActual.ToString().Contains(':'))
                {
                    WriteOutput(addrActual.ToString());
                    countIP++;
                }
            }

            if (fMatchFound)
            {
                WriteOutput();
                WriteOutput("Initial Communication IP is a match");
            }
            else
            {
                WriteOutput();
                WriteOutput("Error 1011: Initial Communication IP is NOT a match.");
                errorList.Add("1011");
            }

            /////Check the local firewall settings for MSDTC...
            if (FirewallTools.IsFirewallEnabled())
            {
                WriteOutput();
                WriteOutput("Error 2010: Windows Firewall is Enabled on this computer");
                errorList.Add("2010");
                return;
            }
            WriteOutput();
            WriteOutput("Windows Firewall is NOT Enabled on this computer");
        }

        /// <summary>
        /// Writes all nine target values without checking them first, and only under the MSDTC
        /// keys, not under Wow6432Node. AccountName is stored as a string and the rest as DWORDs.
        /// The first failure, such as a missing key giving a null RegistryKey, stops the remaining
        /// writes and records 1060.
        /// </summary>
        private void ConfigureMSDTC()
        {
            try
            {
                ///4.0 registry path...
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSDTC", true);
                regkey.SetValue("TurnOffRpcSecurity", 1);
                regkey.SetValue("FallbackToUnsecureRPCIfNecessary", 0);
                regkey.SetValue("AllowOnlySecureRpcCalls", 0);
                regkey.Close();

                RegistryKey regkey2 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSDTC\Security", true);
                regkey2.SetValue("NetworkDtcAccess", 1);
                regkey2.SetValue("AccountName", @"NT AUTHORITY\NetworkService");
                regkey2.SetValue("NetworkDtcAccessClients", 1);
                regkey2.SetValue("NetworkDtcAccessInbound", 1);
                regkey2.SetValue("NetworkDtcAccessOutbound", 1);
                regkey2.SetValue("NetworkDtcAccessTransactions", 1);
                regkey2.Close();
            }
            catch (Exception ex)
            {
                WriteOutput();
                WriteOutput("Error 1060: Could not update MSDTC Registry settings: " + ExceptionTools.GetExceptionDetailsString(ex));
                errorList.Add("1060");
            }
        }

        /// <summary>
        /// Stops the service with a 5-second wait, runs -uninstall, deletes the service and MSDTC
        /// registry trees, runs -install, creates the XADLL key, then runs -resetlog. Because the
        /// deletes come after the uninstall and before the install, -install runs against cleared
        /// keys. Any exception, including a timed-out stop wait, ends the sequence at that point
        /// and records 1030.
        /// </summary>
        private void ReinstallMsdtc()
        {
            try
            {
                ServiceController msdtcController = new ServiceController("MSDTC");
                if (msdtcController.Status == ServiceControllerStatus.Running)
                {
                    msdtcController.Stop();
                    msdtcController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 5));
                }

                Process process = new Process();
                process.StartInfo.FileName = Path.Combine(Environment.SystemDirectory.ToString(), "MSDTC.exe");
                process.StartInfo.Arguments = " -uninstall";
                process.Start();
                process.WaitForExit();
                process.Close();
                // Passing false means a tree that is already gone does not throw.
                Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\CurrentControlSet\\Services\\MSDTC", false);
                Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\ControlSet001\\Services\\MSDTC", false);
                Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\ControlSet002\\Services\\MSDTC", false);
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\MSDTC", false);
                Registry.ClassesRoot.DeleteSubKeyTree("CID", false);

                Process process2 = new Process();
                process2.StartInfo.FileName = Path.Combine(Environment.SystemDirectory.ToString(), "MSDTC.exe");
                process2.StartInfo.Arguments = " -install";
                process2.Start();
                process2.WaitForExit();
                process2.Close();
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\MSDTC\XADLL");

                Process process3 = new Process();
                process3.StartInfo.FileName = Path.Combine(Environment.SystemDirectory.ToString(), "MSDTC.exe");
                process3.StartInfo.Arguments = " -resetlog";
                process3.Start();
                process3.WaitForExit();
                process3.Close();
            }
            catch (Exception ex)
            {
                WriteOutput();
                WriteOutput("Error 1030: Unable to install MSDTC: " + ExceptionTools.GetExceptionDetailsString(ex));
                errorList.Add("1030");
            }
        }

        /// <summary>
        /// Checks every installed service whose name contains "MSDTC" (a case-sensitive substring),
        /// starts any that is not running, and waits up to 5 seconds for it to run. The error code
        /// is 1040 plus attempts, so attempts 1, 2 and 3 give 1041, 1042 and 1043. isProblem is
        /// true when a start succeeded. If no service matches, both outputs stay false and nothing
        /// is written.
        /// </summary>
        private void CheckServiceStatus(int attempts, out bool isProblem, out bool doReinstall)
        {
            isProblem = false;
            doReinstall = false;
            ///See if the services are running...
            System.ServiceProcess.ServiceController[] scServices;
            scServices = System.ServiceProcess.ServiceController.GetServices();
            foreach (System.ServiceProcess.ServiceController sc in scServices)
            {
                if (sc.ServiceName.Contains("MSDTC"))
                {
                    if (sc.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        sc.Start();
                        // WaitForStatus throws if Running is not reached within 5 seconds; that is
                        // caught and left to the status check below. Start also throws when the
                        // service cannot start, which is not caught in this method.
                        try
                        {
                            sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new TimeSpan(0, 0, 5));
                        }
                        catch (System.ServiceProcess.TimeoutException)
                        {
                        }
                        // Status is read again after the wait. If the wait timed out, the service
                        // is not running, so a reinstall is requested.
                        if (sc.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                        {
                            doReinstall = true;
                            int intErrNum = 1040 + attempts;
                            WriteOutput("Error " + intErrNum.ToString() + ": MSDTC Service could not be started.");
                            WriteOutput("Configuration/Reinstallation will be attempted.");
                            errorList.Add(intErrNum.ToString());
                        }
                        else
                        {
                            isProblem = true;
                        }
                    }
                    else if (attempts == 1)
                    {
                        WriteOutput();
                        WriteOutput("MSDTC Service is RUNNING on this computer.");
                    }
                }
            }

            ///Let the info say that the service isn't actually installed...
            if (attempts == 1)
            {
                // Written only on the first attempt, and only when a matching service failed to
                // start.
                if (doReinstall)
                {
                    WriteOutput("MSDTC is not installed. An installation attempt will be made.");
                }
            }
        }

        /// <summary>
        /// Resolves the server name and lists its addresses, then pings the first address with a
        /// 3000 ms timeout and records 2020 if the ping fails. It then asks the database server to
        /// ping this machine back. If resolution fails, the outer catch writes "Server not found",
        /// and the server-side ping is skipped.
        /// </summary>
        private void ipLookup(string server)
        {
            try
            {
                System.Net.IPHostEntry entry = Dns.GetHostEntry(server);
                System.Net.IPAddress[] localaddrs = entry.AddressList;
                WriteOutput("IP address(es) on network for " + server + ": ");
                foreach (var addr in localaddrs)
                {
                    byte[] actualbytes2 = addr.GetAddressBytes();
                    WriteOutput(actualbytes2[0].ToString() + "." + actualbytes2[1].ToString() + "." + actualbytes2[2].ToString() + "." + actualbytes2[3].ToString());
                }
                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                var pingRes = ping.Send(localaddrs[0], 3000);
                WriteOutput();
                WriteOutput("Ping Status: " + pingRes.Status.ToString());
                if (pingRes.Status != System.Net.NetworkInformation.IPStatus.Success)
                {
                    WriteOutput("Error 2020: Could not ping server");
                    errorList.Add("2020");
                }


                // The batch saves the current xp_cmdshell value_in_use, leaving 0 if no row is
                // found. It then shows advanced options, enables xp_cmdshell and hides advanced
                // options. It captures the ping output in a table variable, shows the options
                // again to restore the saved value, hides them, and returns the captured lines.
                // Single quotes in the machine name are doubled, so the name stays inside the
                // string literal.
                String Command = "DECLARE @cmdshell int\r\nSET @cmdshell = 0\r\nSELECT @cmdshell = CONVERT(int, value_in_use) FROM sys.configurations WHERE name = 'xp_cmdshell'\r\nDECLARE @output TABLE (Output nvarchar(255))\r\nEXEC sp_configure 'show advanced options', 1\r\nRECONFIGURE WITH OVERRIDE\r\nEXEC sp_configure 'xp_cmdshell', 1\r\nRECONFIGURE WITH OVERRIDE\r\nEXEC sp_configure 'show advanced options', 0\r\nINSERT INTO @output EXEC xp_cmdshell 'ping " + Environment.MachineName.Replace("'", "''") + "'\r\nEXEC sp_configure 'show advanced options', 1\r\nRECONFIGURE WITH OVERRIDE\r\nEXEC sp_configure 'xp_cmdshell', @cmdshell\r\nRECONFIGURE WITH OVERRIDE\r\nEXEC sp_configure 'show advanced options', 0\r\nSELECT Output FROM @output";
                try
                {
                    // sp_configure and RECONFIGURE need server-level rights. Without them this
                    // call fails, and the inner catch reports it without adding a code.
                    var table = DataTools.GetDataTable(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, Command);
                    // A null or empty table gets one line saying nothing came back, so the report
                    // never leaves this section silent.
                    if (table == null || table.Rows.Count == 0)
                    {
                        WriteOutput("No results returned pinging machine from server.");
                    }

                    else
                    {
                        WriteOutput("Pinging " + Environment.MachineName + " from server: ");
                        foreach (DataRow row in table.Rows)
                        {
                            WriteOutput(row["Output"].ToString());
                        }
                    }
                }
                catch (Exception pingex)
                {
                    WriteOutput("Ping From Server->Machine Failed: " + ExceptionTools.GetExceptionDetailsString(pingex));
                }
            }
            catch (Exception ex)
            {
                WriteOutput("Server not found: " + ExceptionTools.GetExceptionDetailsString(ex));
            }
        }
        #endregion //Methods
    }
}
