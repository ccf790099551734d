/*
 * Diagnoses and repairs the MSDTC setup on this computer after the dialog closes with OK, then
 * offers to upload the report. RunDiagnostics drives the checks in a fixed order: local network
 * info, service status (with a reinstall and re-check if the service cannot be started), registry
 * values (rewritten when wrong), server name resolution and pings, a TCP probe of the server, and
 * a multi-database transaction test. The steps append lines through WriteOutput to the shared
 * diagnosticOutput string and push numeric codes into errorList, and both are cleared at the start
 * of each run. Run then shows the accumulated text and, if the user agrees, writes it to a
 * temporary file and uploads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Transactions;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.ProgramLinking;
using MelveTor.Tools;

using Microsoft.Win32;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    public partial class ReinstallMSDTCUtilityFormNew : BRALANORForm
    {
        /// <summary>
        /// Report text built up line by line by WriteOutput during RunDiagnostics; Run shows and
        /// uploads it afterwards, so it must be filled before Run reads it.
        /// </summary>
        private string diagnosticOutput = string.Empty;
        /// <summary>
        /// Numeric error codes such as "1041" or "2030" collected by the checks; a non-empty list
        /// replaces the closing summary with the list of codes.
        /// </summary>
        List<string> errorList = new List<string>();

        public ReinstallMSDTCUtilityFormNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Diagnostics run only when the dialog closed with DialogResult.OK, so a cancelled dialog
        /// does nothing; the work happens before base.OnClosed raises the Closed event.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                Run();
            }
            base.OnClosed(e);
        }

        private void Run()
        {
            RunDiagnostics();

            BMessageBoxWithDetails.Show("MSDTC Diagnostics Results", "MSDTC Diagnostics", diagnosticOutput);

            // Everything below runs only on a Yes answer; a failure while connecting or creating
            // folders returns silently, and later write, upload and delete failures are swallowed,
            // so the user sees no error from the sending part.
            if (BMessageBox.ShowCheckBoxConfirmation("Would you like to send the MSDTC results to JALTARO?", "Send Results to JALTARO", "Yes, I would like to send the results of this test to JALTARO.") == DialogResult.Yes)
            {
                // The stamp is month-day-year followed by 12-hour time and AM/PM, joined by dashes
                // and underscores, so repeated runs give distinct file names down to the second.
                string dateRun = DateTime.Now.ToString("MM-dd-yyyy_hh_mm_ss_tt");
                string resultsFileName = dateRun + "_" + "MSDTC_Results.txt";

                IxroZa f = null;
                string appName = "Unknown";
                // Takes the last segment of the configured remote path as the folder name; for
                // "/uploads/app1" the last slash is at index 8, giving "app1" and a target of
                // "/DotNet/MSDTC/app1". A path with no slash, or only a leading one, keeps
                // "Unknown".
                if (ApplicationGlobal.ApplicationConstants.RemoteFTPPath.LastIndexOf('/') > 0)
                {
                    appName = ApplicationGlobal.ApplicationConstants.RemoteFTPPath.Substring(ApplicationGlobal.ApplicationConstants.RemoteFTPPath.LastIndexOf('/') + 1);
                }
                string path = "/DotNet/MSDTC/" + appName;

                try
                {
                    // Connects on port 21 with credentials produced by the FtpTools helpers from
                    // the license; transfer options come from the administration settings.
                    f = new IxroZa("ftp://ftp.support-vendor.example", FtpTools.DefaultN(ApplicationGlobal.License), FtpTools.DefaultP(ApplicationGlobal.License), 21, false);
                    f.UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP;
                    f.UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
                    f.BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;
                    f.RemotePath = path;

                    // The parent folder is checked and created before the per-application folder,
                    // so the nested path is built one level at a time.
                    if (!f.DirectoryExists("DotNet/MSDTC"))
                    {
                        f.CreateDirectory("DotNet/MSDTC");
                    }

                    if (!f.DirectoryExists(path))
                    {
                        f.CreateDirectory(path);
                    }
                }
                catch (Exception)
                {
                    return;
                }

                if (f == null) return;

                string localFileName = Path.GetTempFileName();

                try
                {
                    localFileName = Path.GetTempFileName();
                    // The report is written to the temp name with a .txt extension; that path is
                    // what gets uploaded and then deleted.
                    localFileName = Path.ChangeExtension(localFileName, ".txt");

                    TextWriter tw = new StreamWriter(localFileName);

                    try
                    {
                        tw.Write(diagnosticOutput);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Closing in finally flushes the writer and releases the file before the
                        // upload reads it.
                        tw.Close();
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    // Uploads under the timestamped name into the folder set as RemotePath; the
                    // local copy is deleted only after an upload that did not throw.
                    f.UploadFile(localFileName, resultsFileName);

                    try
                    {
                        if (!String.IsNullOrEmpty(localFileName)) File.Delete(localFileName);
                    }
                    catch
                    {
                        // A failed delete gets one retry after 500 ms; a second failure is ignored
                        // and the file stays behind.
                        try
                        {
                            System.Threading.Thread.Sleep(500);
                            if (!String.IsNullOrEmpty(localFileName)) File.Delete(localFileName);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void RunDiagnostics()
        {
            // Clearing both fields makes each run start a fresh report, so a second run does not
            // carry codes from the first.
            errorList.Clear();
            diagnosticOutput = string.Empty;

            GetLocalInfo();

            bool isProblem;
            bool doReinstall;
            // Attempt 1 reports the running state and sets doReinstall when a service whose name
            // contains "MSDTC" cannot be started.
            CheckServiceStatus(1, out isProblem, out doReinstall);
            if (doReinstall)
            {
                isProblem = true;
                // After reinstalling, attempt 2 re-checks; if the service still cannot start, both
                // 1042 and 1030 are recorded.
                ReinstallMsdtc();

                CheckServiceStatus(2, out isProblem, out doReinstall);
                if (doReinstall)
                {
                    WriteOutput();
                    WriteOutput("Error 1030: Could not install MSDTC Service");
                    errorList.Add("1030");
                }
            }

            // The registry check returns true only when every value matched. The rewrite runs only
            // when the last service check left doReinstall false, meaning the service was fine or
            // the reinstall brought it up; afterwards attempt 3 restarts the service if needed and
            // logs 1043 on failure.
            bool mscDtcRegSettingsOkay = CheckMSDTCRegistrySettings();
            if (!mscDtcRegSettingsOkay && !doReinstall)
            {
                ConfigureMSDTC();

                CheckServiceStatus(3, out isProblem, out doReinstall);

                isProblem = true;
            }

            WriteOutput();
            WriteOutput();
            WriteOutput("********** SERVER INFO **********");

            // Reduces "HOST\INSTANCE" to "HOST", e.g. "SQL01\PROD" becomes "SQL01"; "(local)" and
            // "." become "Localhost", which the next test replaces with this machine's name in
            // lower case, so DNS and the port probe get a real host name.
            string data = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
            int i = data.IndexOf('\\');
            if (i > 0) data = data.Substring(0, i);

            if (data.ToLower() == "(local)" || data == ".")
            {
                data = "Localhost";
            }
            if (data.ToLower() == "localhost")
            {
                data = System.Environment.MachineName.ToLower();
            }

            WriteOutput();

            // The network and transaction tests use the resolved host and append their own
            // sections; of these, only IpLookup and TestTransactions add codes.
            IpLookup(data);

            RemoteFirewallCheck(data);

            TestTransactions();

            // Any recorded code lists them all; otherwise isProblem chooses between the
            // "corrected" and the "none found" message.
            if (errorList.Count > 0)
            {
                WriteOutput();
                WriteOutput("Error List: ");

                foreach (string err in errorList)
                {
                    WriteOutput(err);
                }
            }
            else
            {
                if (isProblem)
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
                WriteOutput("If trouble persists, please contact JALTARO Tech Department for assistance.");
            }
        }

        /// <summary>
        /// Collects application types from linked, non-deleted rows of the shared database group,
        /// plus the current and administration types, each added once. It then opens one connection
        /// per type inside a single TransactionScope, so the test fails if opening several
        /// connections in one transaction throws.
        /// </summary>
        private void TestTransactions()
        {
            List<LorreviaConnection> cons = new List<LorreviaConnection>();

            try
            {
                List<ApplicationType> appTypes = new List<ApplicationType>();

                SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] shdbsXX= ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
                foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow shdb in shdbsXX)
                {
                    // Deleted rows are skipped because reading columns of a deleted DataRow
                    // throws.
                    if (shdb.RowState == DataRowState.Deleted) continue;
                    if (shdb.isLinked == 1)
                    {
                        appTypes.Add((ApplicationType)shdb.application);
                    }
                }

                if (!appTypes.Contains(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType))
                {
                    appTypes.Add(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType);
                }

                if (!appTypes.Contains(ApplicationGlobal.AdministrationSettings.DbInfo.ApplicationType))
                {
                    appTypes.Add(ApplicationGlobal.AdministrationSettings.DbInfo.ApplicationType);
                }

                TransactionOptions opts = new TransactionOptions();
                opts.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                // ReadCommitted with a 10-second timeout; the scope is Required, so it joins an
                // ambient transaction if one already exists.
                opts.Timeout = new TimeSpan(0, 0, 10);

                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, opts))
                {
                    for (int i = 0; i < appTypes.Count; i++)
                    {
                        ApplicationType type = appTypes[i];
                        // The current and administration types always pass this test; any other
                        // type must still be linked to this program.
                        if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(type) || ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType == type || ApplicationType.Administration == type)
                        {
                            DatabaseConnectionInformation info = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                            // Administration uses its own settings, the current type uses the
                            // application settings, and any other type looks up its connection
                            // info; a null result is skipped.
                            if (type == ApplicationType.Administration)
                            {
                                info = ApplicationGlobal.AdministrationSettings.DbInfo;
                            }
                            else if (ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType != type)
                            {
                                info = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, type);
                            }

                            if(info != null) {

                                LorreviaConnection con = new LorreviaConnection(info);

                                // Added to the list before Open so the finally block sees every
                                // connection created, even when a later open throws.
                                cons.Add(con);
                                con.Open();
                            }
                        }
                    }

                    // Complete marks the scope successful; disposing it at the end of the using
                    // block then commits, with no commands run on the connections.
                    ts.Complete();
                }



            }
            catch (Exception ex)
            {
                WriteOutput("Failure While Testing Transactions:" + ExceptionTools.GetExceptionDetailsString(ex));

                // Matching is case-insensitive by lowering both sides; "partner transaction
                // manager has disabled its support" maps to 2030 and "is unavailable" to 2040,
                // while other failures are only written out with no code.
                if (ex.Message.ToLower().Contains("The partner transaction manager has disabled its support".ToLower()))
                {
                    WriteOutput("Error 2030: Server MSDTC is not configured.");
                    errorList.Add("2030");
                }
                else if(ex.Message.ToLower().Contains("is unavailable".ToLower()))
                {
                    WriteOutput("Error 2040: Server MSDTC service is not running.");
                    errorList.Add("2040");
                }
                // Returning here skips the success line; finally still closes the open
                // connections.
                return;
            }
            finally
            {
                foreach (LorreviaConnection con in cons)
                {
                    if (con.State == ConnectionState.Open) con.Close();
                }
            }

            WriteOutput("The transaction test has run successfully.");
        }

        /// <summary>
        /// Checks nine values under the MSDTC and MSDTC\Security keys, each entry being key path,
        /// value name and expected text. Stored values are compared through ToString, so a DWORD of
        /// 1 matches "1".
        /// </summary>
        private bool CheckMSDTCRegistrySettings()
        {
            object[] settings = 
            {
                new string[] {"Software\\Microsoft\\MSDTC", "TurnOffRpcSecurity", "1"},
                new string[] {"Software\\Microsoft\\MSDTC", "FallbackToUnsecureRPCIfNecessary", "0"},
                new string[] {"Software\\Microsoft\\MSDTC", "AllowOnlySecureRpcCalls", "0"},
                new string[] {"SOFTWARE\\Microsoft\\MSDTC\\Security", "NetworkDtcAccess", "1"},
                new string[] {"SOFTWARE\\Microsoft\\MSDTC\\Security", "AccountName", "NT AUTHORITY\\NetworkService"},
                new string[] {"SOFTWARE\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessClients", "1"},
                new string[] {"SOFTWARE\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessInbound", "1"},
                new string[] {"SOFTWARE\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessOutbound", "1"},
                new string[] {"SOFTWARE\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessTransactions", "1"}
            };

            // hasProblems starts true and becomes false on any mismatch or read error, so the
            // method returns true only when every checked value matched; the loop does not stop
            // early, so every wrong value is reported.
            bool hasProblems = true;

            foreach (object item in settings)
            {
                string[] val = (string[])item;

                try
                {
                    // Opening with write access requires that right; a missing key gives null and
                    // a missing value makes GetValue return null, and either way ToString throws
                    // into the catch, which counts as a failure.
                    RegistryKey msdtcSecurityKey = Registry.LocalMachine.OpenSubKey(val[0], true);
                    string rv = msdtcSecurityKey.GetValue(val[1]).ToString();
                    if (rv != val[2])
                    {
                        WriteOutput("Registry Key '" + val[1] + "' in '" + val[0] + "' has a value of '" + rv + "' (expected: '" + val[2] + "')");
                        hasProblems = false;
                    }
                    msdtcSecurityKey.Close();
                }
                catch (Exception ex)
                {
                    WriteOutput("Error reading Registry Key '" + val[1] + "' in '" + val[0] + "': " + ExceptionTools.GetExceptionDetailsString(ex));
                    hasProblems = false;
                }
            }

            // The same nine checks under Wow6432Node, used only when that tree has an
            // MSDTC\Security key.
            object[] settings64 =
            {
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC", "TurnOffRpcSecurity", "1"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC", "FallbackToUnsecureRPCIfNecessary", "0"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC", "AllowOnlySecureRpcCalls", "0"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC\\Security", "NetworkDtcAccess", "1"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC\\Security", "AccountName", "NT AUTHORITY\\NetworkService"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessClients", "1"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessInbound", "1"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessOutbound", "1"},
                new[] {"Software\\Wow6432Node\\Microsoft\\MSDTC\\Security", "NetworkDtcAccessTransactions", "1"}
            };

            // The Wow6432Node key is opened read-only just to see whether it exists; a null key or
            // any error skips the second pass.
            bool hasWow = false;

            try
            {
                RegistryKey msdtcSecurityKey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Microsoft\\MSDTC\\Security", false);
                if (msdtcSecurityKey == null)
                {
                    hasWow = false;
                }
                else
                {
                    hasWow = true;

                    msdtcSecurityKey.Close();
                }
            }
            catch
            {
                hasWow = false;
            }

            if (hasWow)
            {
                foreach (object item in settings64)
                {
                    string[] val = (string[])item;

                    try
                    {
                        RegistryKey msdtcSecurityKey = Registry.LocalMachine.OpenSubKey(val[0], true);
                        string rv = msdtcSecurityKey.GetValue(val[1]).ToString();
                        if (rv != val[2])
                        {
                            WriteOutput("Registry Key '" + val[1] + "' in '" + val[0] + "' has a value of '" + rv + "' (expected: '" + val[2] + "')");
                            hasProblems = false;
                        }
                        msdtcSecurityKey.Close();
                    }
                    catch (Exception ex)
                    {
                        WriteOutput("Error reading Registry Key '" + val[1] + "' in '" + val[0] + "': " + ExceptionTools.GetExceptionDetailsString(ex));
                        hasProblems = false;
                    }
                }
            }


            // The success line appears only when both passes found nothing wrong.
            if (hasProblems)
            {
                WriteOutput("All MSDTC registry settings set as expected.");
            }

            return hasProblems;

        }

        /// <summary>
        /// Opens a TCP connection to port 135, the RPC endpoint mapper, on the server; a refused or
        /// failed connection throws and is written as a connection failure, with no code added
        /// here.
        /// </summary>
        private void RemoteFirewallCheck(string server)
        {
            TcpClient tc = new TcpClient();
            tc.ReceiveTimeout = 3000;

            try
            {
                tc.Connect(server, 135);
                if (tc.Connected) 
                {
                    // The client is closed only after a successful connect.
                    tc.Close();

                    WriteOutput();
                    WriteOutput("Server Firewall MSDTC port is OPEN");
                } else {
                    WriteOutput("Error 2010: Probable server firewall block detected.");
                }
            }
            catch (Exception ex)
            {
                WriteOutput("Failure Establishing Connection Attempt:" + ExceptionTools.GetExceptionDetailsString(ex));
                return;
            }
   
        }

        private void WriteOutput()
        {
            WriteOutput(string.Empty);
        }

        /// <summary>
        /// Each line is trimmed before CRLF is appended, so leading indentation and trailing spaces
        /// in messages are dropped.
        /// </summary>
        private void WriteOutput(string line)
        {
            diagnosticOutput += line.Trim();
            diagnosticOutput += "\r\n";
        }

        /// <summary>
        /// Lists IPv4 addresses of non-VMware Ethernet adapters, then this machine's addresses from
        /// DNS, and checks that the first IPv4 address from DNS equals the first adapter address;
        /// it also records whether Windows Firewall is enabled.
        /// </summary>
        private void GetLocalInfo()
        {
            // k starts at 1 and grows with each IPv4 address written, so it is still 1 after the
            // loop only when none was found, which gives 1010.
            int k = 1;
            string ipForInstance = null;
            bool ipMatch = false;

            WriteOutput("********** INFO FOR THIS COMPUTER ***********");
            WriteOutput();
            WriteOutput("Computer Name: " + System.Environment.MachineName);
            WriteOutput("Actual IP Address(es):");

            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in adapters)
            {
                IPInterfaceProperties properties = networkInterface.GetIPProperties();

                // Adapters whose name contains "vmware" in any case, and every non-Ethernet
                // adapter, are skipped.
                if (networkInterface.Name.ToLower().Contains("VMware".ToLower())) continue;
                if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Ethernet) continue;

                foreach (IPAddressInformation address in properties.UnicastAddresses)
                {
                    // IPv6 addresses are skipped so the four bytes read below form an IPv4
                    // address.
                    if(address.Address != null && address.Address.AddressFamily == AddressFamily.InterNetworkV6) continue;
                        byte[] bs4 = address.Address.GetAddressBytes();

                        // Only the first address written is kept for the DNS comparison below.
                        if (k == 1) ipForInstance = bs4[0].ToString() + "." + bs4[1].ToString() + "." + bs4[2].ToString() + "." + bs4[3].ToString();

                        WriteOutput(bs4[0].ToString() + "." + bs4[1].ToString() + "." + bs4[2].ToString() + "." + bs4[3].ToString());

                        ++k;
                }
            }

            if (k == 1)
            {
                WriteOutput();
                WriteOutput("Error 1010: No local IP Addresses found");
                errorList.Add("1010");
            }

            WriteOutput();
            WriteOutput("Address(es) on Network:");

            var addr = System.Net.Dns.GetHostAddresses(System.Environment.MachineName);

            k = 1;
            foreach (var ip in addr)
            {
                if (k == 1)
                {
                    if (ip.ToString() == ipForInstance) ipMatch = true;
                }

                if (!ip.ToString().Contains(':'))
                {
                    WriteOutput(ip.ToString());
                    ++k;
                }
            }

            if (ipMatch)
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

            // An enabled firewall is recorded as 2010.
            if (FirewallTools.IsFirewallEnabled())
            {
                WriteOutput();
                WriteOutput("Error 2010: Windows Firewall is Enabled on this computer");
                errorList.Add("2010");
            }
            else
            {
                WriteOutput();
                WriteOutput("Windows Firewall is NOT Enabled on this computer");
            }
        }

        /// <summary>
        /// Writes the values CheckMSDTCRegistrySettings expects into the non-Wow6432Node keys only;
        /// integers passed to SetValue become DWORD values, which read back as "1" or "0". A
        /// missing key gives null and throws, leaving the remaining values unwritten and recording
        /// 1060.
        /// </summary>
        private void ConfigureMSDTC()
        {
            try
            {

                RegistryKey subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\MSDTC", true);
                subKey.SetValue("TurnOffRpcSecurity", 1);
                subKey.SetValue("FallbackToUnsecureRPCIfNecessary", 0);
                subKey.SetValue("AllowOnlySecureRpcCalls", 0);
                subKey.Close();

                RegistryKey secKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\MSDTC\\Security", true);
                secKey.SetValue("NetworkDtcAccess", 1);
                secKey.SetValue("AccountName", "NT AUTHORITY\\NetworkService");
                secKey.SetValue("NetworkDtcAccessClients", 1);
                secKey.SetValue("NetworkDtcAccessInbound", 1);
                secKey.SetValue("NetworkDtcAccessOutbound", 1);
                secKey.SetValue("NetworkDtcAccessTransactions", 1);
                secKey.Close();
            }
            catch (Exception ex)
            {
                WriteOutput();
                WriteOutput("Error 1060: Could not update MSDTC Registry settings: " + ExceptionTools.GetExceptionDetailsString(ex));
                errorList.Add("1060");
            }
        }

        /// <summary>
        /// Stops the service, uninstalls with MSDTC.exe, deletes its registry trees, installs
        /// again, recreates the XADLL key, then resets the log, waiting for each process before the
        /// next step. DeleteSubKeyTree with false ignores absent keys. An exception at any step,
        /// including the service not stopping within 5 seconds, skips the rest and records 1030.
        /// </summary>
        private void ReinstallMsdtc()
        {
            try
            {
                ServiceController subKey = new ServiceController("MSDTC");
                if (subKey.Status == ServiceControllerStatus.Running)
                {
                    subKey.Stop();
                    subKey.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 5));
                }

                Process uninstall = new Process();
                uninstall.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "MSDTC.exe");
                uninstall.StartInfo.Arguments = " -uninstall";
                uninstall.Start();
                uninstall.WaitForExit();
                uninstall.Close();

                Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\CurrentControlSet\\Services\\MSDTC", false);
                Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\ControlSet001\\Services\\MSDTC", false);
                Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\ControlSet002\\Services\\MSDTC", false);
                Registry.LocalMachine.DeleteSubKeyTree("Software\\Microsoft\\MSDTC", false);
                Registry.ClassesRoot.DeleteSubKeyTree("CID", false);
                Process install = new Process();

                install.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "MSDTC.exe");
                install.StartInfo.Arguments = " -install";
                install.Start();
                install.WaitForExit();
                install.Close();
                Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\MSDTC\\XADLL");

                Process reset = new Process();

                reset.StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "MSDTC.exe");
                reset.StartInfo.Arguments = " -resetlog";
                reset.Start();
                reset.WaitForExit();
                reset.Close();
            }
            catch (Exception ex)
            {
                WriteOutput();
                WriteOutput("Error 1030: Unable to install MSDTC: " + ExceptionTools.GetExceptionDetailsString(ex));
                errorList.Add("1030");
            }
        }


        /// <summary>
        /// attempts selects the code and output: codes are 1040 plus attempts, so 1041, 1042 and
        /// 1043 for the three calls, and the RUNNING message and the "not installed" line appear
        /// only on attempt 1. Services match by case-sensitive substring of their name; with no
        /// match both outputs stay false.
        /// </summary>
        private void CheckServiceStatus(int attempts, out bool isProblem, out bool doReinstall)
        {
            isProblem = false;
            doReinstall = false;

            ServiceController[] scServices;
            scServices = ServiceController.GetServices();

            foreach (ServiceController scTemp in scServices)
            {
                if (!scTemp.ServiceName.Contains("MSDTC")) continue;
                // A stopped service is started and given 5 seconds; a start or wait error is
                // ignored and the status afterwards decides the outcome.
                if (scTemp.Status != ServiceControllerStatus.Running)
                {
                    try
                    {
                        scTemp.Start();
                        scTemp.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 5));
                    }
                    catch (Exception)
                    {
                    }
                    if (scTemp.Status != ServiceControllerStatus.Running)
                    {
                        // Not reaching Running sets doReinstall and logs this attempt's code.
                        doReinstall = true;

                        int errNum = 1040 + attempts;

                        WriteOutput("Error " + errNum.ToString() + ": MSDTC Service could not be started.");
                        WriteOutput("Configuration/Reinstallation will be attempted.");

                        errorList.Add(errNum.ToString());
                    }
                    else
                    {
                        // A stopped service that was started here counts as a corrected problem.
                        isProblem = true;
                    }
                }
                else
                {
                    if (attempts == 1)
                    {
                        WriteOutput();
                        WriteOutput("MSDTC Service is RUNNING on this computer.");
                    }
                }
            }

            if (attempts == 1)
            {
                if (doReinstall)
                    WriteOutput("MSDTC is not installed. An installation attempt will be made.");
            }
        }

        /// <summary>
        /// Resolves the server, lists its addresses, pings the first one with a 3-second timeout,
        /// then asks SQL Server to ping this machine back through xp_cmdshell.
        /// </summary>
        private void IpLookup(string server)
        {
            try
            {

                IPHostEntry ipFromUrl = Dns.GetHostEntry(server);
                IPAddress[] ip = ipFromUrl.AddressList;

                WriteOutput("IP address(es) on network for " + server + ": ");

                foreach (IPAddress entry in ip)
                {
                    byte[] bs4 = entry.GetAddressBytes();
                    WriteOutput(bs4[0].ToString() + "." + bs4[1].ToString() + "." + bs4[2].ToString() + "." + bs4[3].ToString());
                }

                Ping pingSender = new Ping();

                // An empty address list makes ip[0] throw into the outer catch; a ping status
                // other than Success adds 2020.
                PingReply reply = pingSender.Send(ip[0], 3000);
                WriteOutput();
                WriteOutput("Ping Status: " + reply.Status.ToString());

                if (reply.Status != IPStatus.Success)
                {
                    WriteOutput("Error 2020: Could not ping server");
                    errorList.Add("2020");
                }

                // Keeps only letters, digits, '-', '_' and '.' of the machine name before it is
                // placed into the command text.
                string safeMachineName = new string(System.Environment.MachineName.Where(ch => char.IsLetterOrDigit(ch) || ch == '-' || ch == '_' || ch == '.').ToArray());

                // The batch saves whether xp_cmdshell was on, turns on advanced options and
                // xp_cmdshell, runs ping, and switches xp_cmdshell back off only if it was off
                // before; the result has one row per line of ping output.
                string query =
@"DECLARE @cmdShellWasOn int
SELECT @cmdShellWasOn = CONVERT(int, value_in_use) FROM sys.configurations WHERE name = 'xp_cmdshell'
EXEC sp_configure 'show advanced options', 1
RECONFIGURE WITH OVERRIDE
EXEC sp_configure 'xp_cmdshell', 1
RECONFIGURE WITH OVERRIDE
EXEC sp_configure 'show advanced options', 0
EXEC xp_cmdshell 'ping " + safeMachineName + @"'
IF ISNULL(@cmdShellWasOn, 0) = 0
BEGIN
EXEC sp_configure 'show advanced options', 1
EXEC sp_configure 'xp_cmdshell', 0
RECONFIGURE WITH OVERRIDE
EXEC sp_configure 'show advanced options', 0
END";

                try
                {
                    // Runs against the application database connection; a null or empty table ends
                    // the method with a note.
                    DataTable pingFromServer = DataTools.GetDataTable(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, query);

                    if (pingFromServer == null || pingFromServer.Rows.Count == 0)
                    {
                        WriteOutput("No results returned pinging machine from server.");
                        return;
                    }

                    WriteOutput("Pinging " + System.Environment.MachineName + " from server: ");

                    foreach (DataRow row in pingFromServer.Rows)
                    {
                        WriteOutput(row["Output"].ToString());
                    }
                }
                catch (Exception e)
                {
                    // A server-side failure is written out without a code.
                    WriteOutput("Ping From Server->Machine Failed: " + ExceptionTools.GetExceptionDetailsString(e));
                }
            }
            catch (Exception ex)
            {
                // A resolution failure, an empty address list or a ping exception all end up here
                // as "Server not found".
                WriteOutput("Server not found: " + ExceptionTools.GetExceptionDetailsString(ex));
            }
        }
    }
}
