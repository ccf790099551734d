/*
 * Collects hardware, operating system, domain and virtual machine details and shows them as markup
 * in a modal form. Run calls GetAdvancedSystemStats, which runs hardwareTest_DoWork on a progress
 * dialog's background worker and reads the specs back after the dialog closes. It then adds
 * processor cache sizes from a WMI query and a virtual machine verdict from IsInsideVMWare,
 * joining everything with bold headings, </br> breaks and an indent. Any failure outside the inner
 * try blocks replaces the whole report with a short error string.
 */
using LanbeLia.Dialog.Common;
using MelveTor.Tools;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Text;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace LanbeLia.TechSupportUtilities
{
    public class RunAdvancedHardwareScanUtility : Utility
    {
        private const uint PAGE_EXECUTE_READWRITE = 0x40;
        private const uint MEM_COMMIT = 0x1000;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr VirtualAlloc(IntPtr lpAddress, uint dwSize, uint flAllocationType, uint flProtect);
        
        public override string Name
        {
            get { return "Run Advanced Hardware Scan"; }
        }

        public RunAdvancedHardwareScanUtility()
        {
        }

        public override void Run()
        {
            // The stats are gathered before the report form is created, so the progress dialog has
            // closed before the report opens.
            string specs = GetAdvancedSystemStats();
            using(AdvancedHardwareForm form = new AdvancedHardwareForm(specs, "Advanced System Specs"))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on the progress dialog's worker thread; the specs object is stored in e.Result so
        /// the UI side can read it after the dialog returns.
        /// </summary>
        private void hardwareTest_DoWork(object sender, DoWorkEventArgs e)
        {
            EnviromentTools.WorkstationHardwareSpecs hds = EnviromentTools.GetWorkstationSpecs();
            e.Result = hds;
        }

        /// <summary>
        /// Detects a virtual machine from the first Model in Win32_ComputerSystem and the first
        /// BIOS Version in Win32_BIOS. The out flag and the return value always agree. When nothing
        /// matches, or when any WMI call throws, the result is false and vmPlatform stays empty.
        /// </summary>
        public bool IsInsideVMWare(out bool isVM, out string vmPlatform)
        {
            isVM = false;
            vmPlatform = string.Empty;
            try
            {
                string Model = string.Empty;
                string biosVersion = string.Empty;


                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT Model FROM Win32_ComputerSystem");
                System.Management.ManagementObjectCollection collection = searcher.Get();
                // Only the first instance is read; the break skips any others.
                foreach (System.Management.ManagementObject obj in collection)
                {
                    Model = DataTools.ToType<string>(obj.GetPropertyValue("Model"));
                    break;
                }

                searcher = new System.Management.ManagementObjectSearcher("SELECT Version FROM Win32_BIOS");

                collection = searcher.Get();
                foreach (System.Management.ManagementObject obj in collection)
                {
                    biosVersion = DataTools.ToType<string>(obj.GetPropertyValue("Version"));
                    break;
                }

                // BIOS version strings are tested before the model names, and the chain stops at
                // the first match, so a BIOS match decides the label even when the model would
                // also match. Each match sets isVM and a display label; anything else leaves the
                // defaults.
                if (biosVersion == "VRTUAL - 1000831")
                {
                    isVM = true;
                    vmPlatform = "Hyper-V 2008 Beta or RC0";
                }
                else if (biosVersion == "VRTUAL - 5000805" || biosVersion == "BIOS Date: 05/05/08 20:35:56  Ver: 08.00.02")
                {
                    isVM = true;
                    vmPlatform = "Hyper-V 2008 RTM";
                }
                else if (biosVersion == "VRTUAL - 3000919")
                {
                    isVM = true;
                    vmPlatform = "Hyper-V 2008 R2";
                }
                else if (biosVersion == "A M I  - 2000622")
                {
                    isVM = true;
                    vmPlatform = "VS2005R2SP1 or VPC2007";
                }
                else if (biosVersion == "A M I  - 9000520")
                {
                    isVM = true;
                    vmPlatform = "VS2005R2";
                }
                else if (biosVersion == "A M I  - 9000816" || biosVersion == "A M I  - 6000901")
                {
                    isVM = true;
                    vmPlatform = "Windows Virtual PC";
                }
                else if (biosVersion == "A M I  - 8000314")
                {
                    isVM = true;
                    vmPlatform = "VS2005 or VPC2004";
                }
                else if (Model == "VMware Virtual Platform")
                {
                    isVM = true;
                    vmPlatform = "VMWare";
                }
                else if (Model == "VirtualBox")
                {
                    isVM = true;
                    vmPlatform = "VirtualBox";
                }
            }
            catch { isVM = false; }

            // The caller in this file ignores this return value and uses the out parameters
            // instead.
            return isVM; 
        }

        /// <summary>
        /// Builds the report text; the indent is three HTML non-breaking space entities placed in
        /// front of each detail line.
        /// </summary>
        private string GetAdvancedSystemStats()
        {
            string indent = "&nbsp;&nbsp;&nbsp;";
            try
            {
                StringBuilder sb = new StringBuilder();

                EnviromentTools.WorkstationHardwareSpecs hds;

                using (ProgressDialog pd = new ProgressDialog("Scanning hardware...", "Getting Advanced System Specs"))
                {
                    // A marquee bar needs no percentage, which suits a worker that reports no
                    // progress.
                    pd.Style = ProgressBarStyle.Marquee;
                    pd.BackgroundWorker.DoWork += new DoWorkEventHandler(hardwareTest_DoWork);
                    pd.ShowDialog();

                    // Cast to the type that hardwareTest_DoWork stores in e.Result.
                    hds = (EnviromentTools.WorkstationHardwareSpecs) pd.ProgressWorkerResult;

                    sb.Append("<b>PROCESSOR:</b>");
                    // The clock is divided by 1000 and shown with one decimal, and the plural 's'
                    // is dropped for exactly one core; e.g. 3400 MHz and 4 cores give "3.4 GHz (4
                    // cores)", while 1 core gives "(1 core)".
                    string cpuInfo = string.Format("</br>{3}Detected: {0:n1} GHz ({1} core{2})", DataTools.ToType<double>(hds.SingleClockMHz / 1000d), hds.TotalCores,
                        hds.TotalCores == 1 ? string.Empty : "s", indent);
                    sb.Append(cpuInfo);

                    sb.Append("</br>");

                    // Try to append additional processor info
                    try
                    {
                        System.Management.ManagementObjectSearcher oSearcher = new System.Management.ManagementObjectSearcher
                            ("root\\CIMV2", "SELECT * FROM Win32_Processor");

                        // One cache pair is appended for each processor instance WMI returns, so a
                        // two-socket machine lists two pairs; a WMI failure is swallowed and only
                        // these lines are left out.
                        foreach (System.Management.ManagementObject oReturn in oSearcher.Get())
                        {
                            // WMI reports both cache sizes in KB, and these labels show them as
                            // KB.
                            sb.Append(string.Format("{1}L3 Cache Size: {0} KB", oReturn["L3CacheSize"], indent));
                            sb.Append("</br>");
                            sb.Append(string.Format("{1}L2 Cache Size: {0} KB", oReturn["L2CacheSize"], indent));
                            sb.Append("</br>");
                        }
                    }
                    catch { }

                    sb.Append("<b>MEMORY:</b>");
                    string ramString = "{0:n1} GB";
                    // Memory under 1000 MB is shown in whole MB; otherwise it is divided by 1000
                    // and shown in GB with one decimal, e.g. 512 gives "512 MB" and 8192 gives
                    // "8.2 GB". The n formats follow the current culture's separators.
                    if (hds.TotalSystemMemMB < 1000)
                    {
                        ramString = "{0:n0} MB";
                    }

                    double memValue = hds.TotalSystemMemMB >= 1000
                        ? DataTools.ToType<double>(hds.TotalSystemMemMB / 1000d)
                        : DataTools.ToType<double>(hds.TotalSystemMemMB);
                    string memInfo = string.Format("</br>{1}Detected: " + ramString, memValue, indent);
                    sb.Append(memInfo);
                    sb.Append("</br>");

                    sb.Append("<b>OPERATING SYSTEM:</b></br>");
                    sb.Append(indent);
                    sb.Append(hds.OsName);
                    sb.Append("</br>");
                    sb.Append(indent);
                    sb.Append("Version: " + hds.OsVersion);
                    sb.Append("</br>");
                    sb.Append(indent);
                    sb.Append("Service Pack: " + hds.ServicePack);
                    sb.Append("</br>");

                    sb.Append("<b>DOMAIN:</b></br>");
                    sb.Append(indent);
                    // The domain name appears only when the machine is joined to a domain;
                    // otherwise fixed text is written.
                    if (hds.PartOfDomain)
                    {
                        sb.Append(hds.DomainName);
                    }
                    else
                    {
                        sb.Append("Not part of a domain");
                    }
                    sb.Append("</br>");

                    bool isVm;
                    string platform;
                    // The return value is discarded; isVm and platform drive the text below.
                    IsInsideVMWare(out isVm, out platform);
                    sb.Append("<b>VIRTUAL MACHINE:</b>");
                    sb.Append("</br>");
                    sb.Append(indent);
                    if (isVm)
                    {
                        sb.Append("'" + platform + "' Detected");
                    }
                    else
                    {
                        sb.Append("No Virtual Machine Detected");
                    }
                    sb.Append("</br>");
                }

                return sb.ToString();
            }
            catch
            {
                // Any exception outside the inner WMI try, including one from the progress dialog
                // or the cast, replaces the whole report with this text.
                return "error running system specs";
            }
        }

        private delegate int IntReturner();
    }
}
