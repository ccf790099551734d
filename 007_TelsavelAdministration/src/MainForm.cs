/*
 * Hosts the main window for administering the real-time services. It loads the unit settings file,
 * shows tabs for editing unit and global site settings, and runs service install, uninstall,
 * dependency repair, update download and unit recovery from the menus. The constructor applies the
 * command-line mode, adds the extra Tools items and captures the UI context. OnLoad then builds
 * the settings manager, hands it to the two service controller controls and the two tab controls,
 * and starts a five-second timer whose callback posts status refreshes back to that context.
 * SaveSettings first writes an embedded certificate file beside the settings file, and it runs
 * before every tagged Tools command, before a service settings refresh and on close. Install and
 * uninstall work runs on a ProgressDialog's BackgroundWorker; in multiple-service mode, install
 * shares the unit setup control's service manager dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Interfaces;
using MelveTor.Tools;
using Telsavel.Administration.Controls;
using Telsavel.Administration.Forms;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.Tools;

namespace Telsavel.Administration
{
    public class MainForm : BRALANORForm
    {
        /// <summary>
        /// UI-thread context captured in the constructor; the timer callback posts through it so
        /// that control updates run on the thread that owns the controls.
        /// </summary>
        private SynchronizationContext context;
        /// <summary>
        /// Polling timer created in StartTimer; this field keeps it referenced for as long as the
        /// form lives.
        /// </summary>
        private System.Threading.Timer threadingTimer;
        /// <summary>
        /// Set only from the /RunInSingleServiceMode= argument; false, the default, selects
        /// multiple-service mode, where one TELSAVEL service per application type is managed
        /// alongside the unit setup control.
        /// </summary>
        private bool runInSingleServiceMode;
        private DotNetApplicationSettingsManager _SettingsManager;
        /// <summary>
        /// Bound to the RemoteSite table of the settings data set; null until InitializeDataSet
        /// reaches its end.
        /// </summary>
        private BindingSource _BindingSource;
        /// <summary>
        /// Set when the settings file failed to load and the user declined a rebuild, so OnClosing
        /// does not write the unloaded set over the file.
        /// </summary>
        private bool skipSaveOnClose;

        private IContainer components;
        private BMenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem tsbTools;
        private BPanel panel1;
        private GroupPanel gpServiceController;
        private BPanel panel2;
        private ServiceControllerControl telsavelServiceController;
        private BWinTabControl tabControl1;
        private TabPage tabPage2;
        private UnitSetupControl unitSetupControl1;
        private TabPage tabPage3;
        private GlobalSiteControl globalSiteControl1;
        private ToolStripMenuItem installRealTimeServiceToolStripMenuItem;
        private ToolStripMenuItem uninstallRealTimeServiceToolStripMenuItem;
        private ServiceControllerControl dllWatcherServiceControl;
        private ToolStripMenuItem bralaNorSiteToolsToolStripMenuItem;
        private ToolStripMenuItem refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem;
        private ToolStripMenuItem setLogonCredentialsOnServicesToolStripMenuItem;
        private ToolStripMenuItem fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem;
        private ToolStripMenuItem recoverMissingUnitsToolStripMenuItem;
        private ToolStripMenuItem installAggregatorAndDLLWatcherOnlyToolStripMenuItem;
        private ToolStripMenuItem uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem;

        /// <summary>
        /// Gets TELSAVEL service manager.
        /// </summary>
        public NORDEVEXServiceManager TelsavelServiceManager
        {
            get
            {
                return telsavelServiceController.ServiceManager;
            }
        }

        /// <summary>
        /// Gets dll watcher service manager.
        /// </summary>
        public NORDEVEXServiceManager DllWatcherServiceManager
        {
            get
            {
                return dllWatcherServiceControl.ServiceManager;
            }
        }

        /// <summary>
        /// Gets settings manager.
        /// </summary>
        public DotNetApplicationSettingsManager SettingsManager
        {
            get
            {
                return _SettingsManager;
            }
        }

        /// <summary>
        /// Gets data set.
        /// </summary>
        public DotNetApplicationSettings DataSet
        {
            get
            {
                // _SettingsManager is only assigned in InitializeDataSet during OnLoad, so reading
                // this property earlier throws a NullReferenceException.
                return _SettingsManager.DataSet;
            }
        }

        /// <summary>
        /// Gets binding source.
        /// </summary>
        public BindingSource BindingSource
        {
            get
            {
                return _BindingSource;
            }
        }

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the<see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
            : this(new string[] { })
        {
        }

        /// <summary>
        /// Initializes a new instance of the<see cref="MainForm"/> class.
        /// </summary>
        /// <param name="args"> The args.</param>
        public MainForm(string[] args)
        {
            // Runs first because the steps below use the designer-created controls and the Tools
            // menu item.
            InitializeComponent();

            // Each argument is matched by prefix; for example /RunInSingleServiceMode=true leaves
            // "true", which ToType<bool> converts. A later matching argument overrides an earlier
            // one, and all other arguments are ignored.
            foreach (string arg in args)
            {
                if (arg.StartsWith("/RunInSingleServiceMode="))
                {
                    this.runInSingleServiceMode = arg.Substring("/RunInSingleServiceMode=".Length).ToType<bool>();
                }
            }

            // Multiple-service mode widens the form and switches both the unit setup control and
            // the TELSAVEL controller to that mode; the controller is handed the unit setup
            // control, whose ServiceManagerDictionary the install path below also uses.
            if (!this.runInSingleServiceMode)
            {
                this.Width = 1024;

                this.unitSetupControl1.SetMultipleServiceMode();
                this.telsavelServiceController.SetMultipleServiceMode(this.unitSetupControl1);
            }

            this.LoadToolsMenu();

            // Captured after InitializeComponent has created controls, by which time Windows Forms
            // normally has installed its own context on the UI thread; the base
            // SynchronizationContext is only a fallback, and its Post runs callbacks on the thread
            // pool.
            context = SynchronizationContext.Current;

            if (context == null)
            {
                context = new SynchronizationContext();
            }
        }

        /// <summary>
        /// On load.
        /// </summary>
        /// <param name="e"> The e.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The site tools menu stays visible only for a hosted run with no debugger attached;
            // the recover item, which the designer hides, is shown in exactly the opposite case.
            if (!ServiceTools.IsBralanorHosted || Debugger.IsAttached)
            {
                bralaNorSiteToolsToolStripMenuItem.Enabled = bralaNorSiteToolsToolStripMenuItem.Visible = false;
                this.recoverMissingUnitsToolStripMenuItem.Visible = true;
            }

            // May close the form when loading fails and the user declines a rebuild; the title is
            // still set afterwards.
            this.InitializeDataSet();

            string versionString = MiscTools.GetApplicationVersionDateString();
            this.Text = "Real Time Service Administrator  Version: " + versionString;

            if (ServiceTools.IsBralanorHosted)
            {
                this.Text = this.Text + "    BRALANOR Hosted";
            }
        }

        /// <summary>
        /// On closing.
        /// </summary>
        /// <param name="e"> The e.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // After a declined rebuild nothing was loaded, so saving is skipped and the form
            // closes without further questions.
            if (this.skipSaveOnClose)
            {
                return;
            }

            // Settings are saved on every other close; a failed save cancels the close unless the
            // user answers Yes to leaving without saving.
            ErrorCode settingsReturn = this.SaveSettings();

            // we use MiscTools.DisplayError here because of the error code details
            if (!settingsReturn.Success)
            {
                MiscTools.DisplayError(settingsReturn);

                // let the user exit the program, if they choose, even though the settings are not saved
                if (BMessageBox.ShowYesNoQuestion("Would you still like to exit the application even though the settings you may have set will not be saved?") != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Overrides KeyDown to catch the Virtual keys
        /// </summary>
        /// <param name="e">KeyEventData</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Key handling is forwarded only while the Unit Settings tab, index 0, is selected.
            if (tabControl1.SelectedIndex == 0)
            {
                unitSetupControl1.HandleKeyDown(this, e);
            }
        }

        /// <summary>
        /// Threading work.
        /// </summary>
        /// <param name="state"> The state.</param>
        private void ThreadingWork(object state)
        {
            // Runs on a thread-pool thread every five seconds; UpdateServiceStatuses posts the
            // real work to the UI context.
            this.UpdateServiceStatuses();
        }

        /// <summary>
        /// Exit tool strip menu item_ click.
        /// </summary>
        /// <param name="sender"> The sender.</param>
        /// <param name="e"> The e.</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Command_ click.
        /// </summary>
        /// <param name="sender"> The sender.</param>
        /// <param name="e"> The e.</param>
        private void command_Click(object sender, EventArgs e)
        {
            // Only the items built by LoadToolsMenu use this handler with a Tag; an item without
            // one does nothing, not even save.
            if ((sender as ToolStripItem).Tag == null)
            {
                return;
            }

            // Every tagged command saves the settings first, and a failed save stops the command,
            // so an update download or remote assistance never starts with unsaved edits.
            ErrorCode settingsReturn = this.SaveSettings();

            // we use MiscTools.DisplayError here because of the error code details
            if (!settingsReturn.Success)
            {
                MiscTools.DisplayError(settingsReturn);

                return;
            }

            // String tags select the two built-in actions; any other tag is tried as an ICommand
            // and ignored when it is not one.
            if ((sender as ToolStripItem).Tag.ToString() == "DownloadLatestVersion")
            {
                this.DownloadLatestVersion();

                return;
            }

            if ((sender as ToolStripItem).Tag.ToString() == "RemoteAssistance")
            {
                try
                {
                    // The link is opened through the shell's default handler; any failure is
                    // reported with a generic message.
                    Process.Start("https://www.vendor.example/support/remote-assistance/");
                }
                catch
                {
                    BMessageBox.Show("Could not load manual", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return;
            }
            else
            {
                ICommand command = null;
                command = (sender as ToolStripMenuItem).Tag as ICommand;

                if (command == null)
                {
                    return;
                }

                command.Run();
            }
        }

        /// <summary>
        /// Handles when user attempts to install the services
        /// </summary>
        /// <param name="sender"> The sender.</param>
        /// <param name="e"> The e.</param>
        private void installRealTimeServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.InstallServices(true);
        }

        private void installAggregatorAndDLLWatcherOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.InstallServices(false);
        }

        /// <summary>
        /// includeAllApps chooses between installing every supported application service or only
        /// the aggregator and DLL watcher; either way the user confirms first, and the work then
        /// runs in InstallServices_DoWork.
        /// </summary>
        private void InstallServices(bool includeAllApps)
        {
            if (includeAllApps)
            {
                if (BMessageBox.ShowYesNoQuestion("Are you sure you wish to attempt to install the 'Real Time (Aggregator)', 'DLL-Watcher' and ALL Real-Time Application Services?")
                        == DialogResult.No)
                {
                    return;
                }
            }
            else if (BMessageBox.ShowYesNoQuestion("Are you sure you wish to attempt to install the 'Real Time (Aggregator)' and 'DLL-Watcher'?")
                   == DialogResult.No)
            {
                return;
            }

            // The flag is given to the ProgressDialog, and InstallServices_DoWork expects it as
            // e.Argument; the marquee style and a 2000 ms minimum display suit an install of
            // unknown length.
            using (ProgressDialog progressDialog = new ProgressDialog("Installing Real Time Services...", "Installing Services", includeAllApps))
            {
                progressDialog.Style = ProgressBarStyle.Marquee;
                progressDialog.MinimumDisplayTime = 2000; // because we're installing a service, I want to have a minimum time
                progressDialog.BackgroundWorker.DoWork += this.InstallServices_DoWork;
                progressDialog.ShowDialog();
            }
        }

        private void InstallServices_DoWork(object sender, DoWorkEventArgs e)
        {
            // Errors from each install are combined into returnCode, so one failing service does
            // not stop the others from being installed.
            bool includeAllApps = e.Argument.ToType<bool>();

            ErrorCode returnCode = new ErrorCode();

            try
            {
                // The DLL watcher is marked in progress and installed first, whatever the mode.
                this.DllWatcherServiceManager.SetStatus(StatusChangeType.InProgress);

                if (!this.DllWatcherServiceManager.IsInstalled)
                {
                    returnCode.CombineErrorCode(this.DllWatcherServiceManager.Install());
                }

                // Single-service mode installs only the one TELSAVEL service.
                if (this.runInSingleServiceMode)
                {
                    if (!this.TelsavelServiceManager.IsInstalled)
                    {
                        returnCode.CombineErrorCode(this.TelsavelServiceManager.Install());
                    }
                }
                else
                {
                    // ApplicationType.None at index 0 stands for the aggregator, the same value
                    // that names the aggregator service in the dependency repair below. With
                    // includeAllApps false the list is just [None], so only the aggregator is
                    // installed; with true it is None followed by every supported application.
                    List<ApplicationType> supportedApps = new List<ApplicationType>();

                    if (includeAllApps)
                    {
                        supportedApps = DotNetApplicationSettingsManager.GetSupportedApplications();
                    }

                    supportedApps.Insert(0, ApplicationType.None);

                    // All existing managers are marked in progress in one pass before any install
                    // starts, so the whole pending set shows its status from the beginning.
                    foreach (ApplicationType appType in supportedApps)
                    {
                        if (this.unitSetupControl1.ServiceManagerDictionary.ContainsKey(appType))
                        {
                            this.unitSetupControl1.ServiceManagerDictionary[appType].SetStatus(StatusChangeType.InProgress);
                        }
                    }

                    // Application types with no manager yet get one added to the unit setup
                    // control's shared dictionary, so that control holds a manager for each newly
                    // installed service; services already installed are left alone.
                    foreach (ApplicationType appType in supportedApps)
                    {
                        if (!this.unitSetupControl1.ServiceManagerDictionary.ContainsKey(appType))
                        {
                            this.unitSetupControl1.ServiceManagerDictionary.Add(appType, new NORDEVEXServiceManager(NORDEVEXServiceType.TELSAVEL, appType));
                        }

                        NORDEVEXServiceManager manager = this.unitSetupControl1.ServiceManagerDictionary[appType];

                        if (!manager.IsInstalled)
                        {
                            returnCode.CombineErrorCode(manager.Install());
                        }
                    }
                }

                // The event log view is copied after the services are installed, and its own
                // failures never reach returnCode.
                this.InstallEventLogFilter();
            }
            catch (Exception exc)
            {
                // An exception replaces whatever errors were combined so far with a code built
                // from the exception.
                returnCode = new ErrorCode(exc);
            }

            if (returnCode.Success)
            {
                return;
            }

            // Failures are shown from this handler, which runs on the background worker's thread.
            BMessageBox.ShowError("Error installing services: " + returnCode.GetCombinedErrorString());
        }

        private void InstallEventLogFilter()
        {
            // Windows versions with a major version below 6 are skipped, and so is a missing
            // source file.
            if (Environment.OSVersion.Version.Major < 6)
            {
                return;
            }

            string filterPath = Path.Combine(ServiceTools.GetServiceDirectory(), "BS&A Online Events.xml");

            if (!File.Exists(filterPath))
            {
                return;
            }

            // copy filter files to event viewer directory!
            var destinationPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Microsoft\Event Viewer\Views"), "JALTARO Online Events.xml");

            try
            {
                // File.Copy without overwrite throws when the target exists, so the previous copy
                // is removed first; every exception is swallowed, so a failed copy leaves the
                // install result untouched.
                if (File.Exists(destinationPath))
                {
                    // delete it!
                    FileTools.DeleteFileAndRemoveReadOnly(destinationPath);
                }

                File.Copy(filterPath, destinationPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors the install path but builds a fresh NORDEVEXServiceManager for each application
        /// type instead of using the unit setup control's dictionary. There is no try block: an
        /// exception ends the work and surfaces as e.Error in UninstallServices_RunWorkerCompleted.
        /// The DLL watcher is removed last, after the TELSAVEL services, and the combined code goes
        /// back through e.Result.
        /// </summary>
        private void UninstallServices_DoWork(object sender, DoWorkEventArgs e)
        {
            bool includeAllApps = e.Argument.ToType<bool>();

            ErrorCode returnCode = new ErrorCode();

            if (this.runInSingleServiceMode)
            {
                returnCode.CombineErrorCode(this.TelsavelServiceManager.Uninstall());
            }
            else
            {
                List<ApplicationType> supportedApps = new List<ApplicationType>();

                if (includeAllApps)
                {
                    supportedApps = DotNetApplicationSettingsManager.GetSupportedApplications();
                }

                // As on install, None, the aggregator, comes first, and with includeAllApps false
                // it is the only entry.
                supportedApps.Insert(0, ApplicationType.None);

                foreach (ApplicationType appType in supportedApps)
                {
                    NORDEVEXServiceManager manager = new NORDEVEXServiceManager(NORDEVEXServiceType.TELSAVEL, appType);

                    returnCode.CombineErrorCode(manager.Uninstall());
                }
            }

            returnCode.CombineErrorCode(this.DllWatcherServiceManager.Uninstall());

            e.Result = returnCode;
        }

        /// <summary>
        /// Handles when user attempts to uninstall the services
        /// </summary>
        /// <param name="sender"> The sender.</param>
        /// <param name="e"> The e.</param>
        private void uninstallRealTimeServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UninstallServices(true);
        }

        private void uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UninstallServices(false);
        }

        private void UninstallServices(bool includeAllApps)
        {
            // Before asking, the method checks whether anything is installed; in multiple-service
            // mode each candidate service is probed, and the scan stops at the first installed
            // one.
            bool telsavelServiceInstalled = this.TelsavelServiceManager.IsInstalled;

            // See if any Real-Time Sub-Services are Installed
            if (!telsavelServiceInstalled && !this.runInSingleServiceMode)
            {
                List<ApplicationType> supportedApps = new List<ApplicationType>();

                if (includeAllApps)
                {
                    supportedApps = DotNetApplicationSettingsManager.GetSupportedApplications();
                }

                supportedApps.Insert(0, ApplicationType.None);

                foreach (ApplicationType appType in supportedApps)
                {
                    NORDEVEXServiceManager manager = new NORDEVEXServiceManager(NORDEVEXServiceType.TELSAVEL, appType);

                    if (manager.IsInstalled)
                    {
                        telsavelServiceInstalled = true;

                        break;
                    }
                }
            }

            // Only when no TELSAVEL service and no DLL watcher is installed does the user get an
            // error instead of the confirmation.
            if (!telsavelServiceInstalled && !this.DllWatcherServiceManager.IsInstalled)
            {
                BMessageBox.ShowError("The services are not currently installed.");
                return;
            }

            if (BMessageBox.ShowYesNoQuestion("Are you sure you wish to to uninstall the Real-Time(Aggregator), DLL-Watcher, and ALL Real-Time Application Services?")
                == DialogResult.No)
            {
                return;
            }

            using (ProgressDialog progressDialog = new ProgressDialog("Uninstalling services, please wait...", "Uninstalling Services", includeAllApps))
            {
                progressDialog.Style = ProgressBarStyle.Marquee;
                progressDialog.MinimumDisplayTime = 2000; // because we're installing a service, I want to have a minimum time
                progressDialog.BackgroundWorker.DoWork += this.UninstallServices_DoWork;
                // Unlike install, a completion handler reports the outcome, using the ErrorCode
                // the worker placed in e.Result.
                progressDialog.BackgroundWorker.RunWorkerCompleted += this.UninstallServices_RunWorkerCompleted;
                progressDialog.ShowDialog();
            }
        }

        private void UninstallServices_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is tested first because reading e.Result after the worker threw raises an
            // exception of its own.
            if (e.Error != null) { BMessageBox.ShowError("Error uninstalling services: " + e.Error.Message); return; }
            ErrorCode returnCode = e.Result as ErrorCode;

            if (!returnCode.Success)
            {
                MiscTools.DisplayError(returnCode);

                return;
            }

            BMessageBox.ShowInformation("Successfully uninstalled the service(s).");
        }

        private void refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A failed save shows its message and details, and RefreshSettings is then not called.
            ErrorCode result = this.SaveSettings();

            if (!result.Success)
            {
                BMessageBoxWithDetails.ShowError(result.Message, new Exception(result.Details));

                return;
            }

            this.telsavelServiceController.RefreshSettings();
        }

        private void setLogonCredentialsOnServicesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Telsavel.Administration.Forms.SetServiceCredentialsForm().ShowDialog();
        }

        private void fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hosted installs are refused before any confirmation is asked.
            if (ServiceTools.IsBralanorHosted)
            {
                BMessageBox.ShowInformation("This utility is not available for JALTARO Hosted services");
                return;
            }

            if (BMessageBox.ShowYesNoQuestion("This will reset the default dependances of the TELSAVEL Services.  This will remove any manually added dependances.  Are you sure?") != DialogResult.Yes)
            {
                return;
            }

            string aggregatorServiceName = ServiceTools.GetTelsavelServiceName(ApplicationType.None, false, true);
            string dllWatcherServiceName = ServiceTools.GetDLLWatcherServiceName(false, true);
            List<ApplicationType> supportedApps = DotNetApplicationSettingsManager.GetSupportedApplications();

            System.Diagnostics.ProcessStartInfo ProcessInfo;
            System.Diagnostics.Process Process;

            // sc.exe config makes the aggregator depend on the DLL watcher. It runs without a
            // window and blocks the UI thread until it exits, and any non-zero exit code stops the
            // whole repair.
            ProcessInfo = new System.Diagnostics.ProcessStartInfo("sc.exe");
            ProcessInfo.CreateNoWindow = true;
            ProcessInfo.UseShellExecute = false;
            ProcessInfo.Arguments = string.Format("config \"{0}\" depend= \"{1}\"", aggregatorServiceName, dllWatcherServiceName);
            Process = System.Diagnostics.Process.Start(ProcessInfo);
            Process.WaitForExit();

            if (Process.ExitCode != 0)
            {
                BMessageBox.ShowInformation("Could not set service dependances.");

                return;
            }

            // Each supported application service is then made to depend on both the aggregator and
            // the DLL watcher, which sc.exe takes separated by '/'. Exit code 1060 is accepted
            // here as well as 0, so those services do not end the loop; any other code stops it
            // and leaves the remaining services unchanged.
            foreach (ApplicationType appType in supportedApps)
            {
                ProcessInfo = new System.Diagnostics.ProcessStartInfo("sc.exe");
                ProcessInfo.CreateNoWindow = true;
                ProcessInfo.UseShellExecute = false;
                ProcessInfo.Arguments = string.Format(
                    "config \"{0}\" depend= \"{1}\"/\"{2}\"", ServiceTools.GetTelsavelServiceName(appType, false, true), aggregatorServiceName, dllWatcherServiceName);
                Process = System.Diagnostics.Process.Start(ProcessInfo);
                Process.WaitForExit();
                if (Process.ExitCode != 1060 && Process.ExitCode != 0)
                {
                    BMessageBox.ShowInformation("Could not set service dependances.");

                    return;
                }
            }

            BMessageBox.ShowInformation("Service Dependances Successfully Set.  You must restart the services for this to take effect.");
        }

        /// <summary>
        /// Writes the first manifest resource whose name ends with fileName, compared trimmed and
        /// case-insensitively, to the directory of the unit settings file, and returns its path in
        /// fullPath. An existing file there is deleted first, and the directory is created when
        /// missing. A match returns a fresh ErrorCode, which this file treats as success; no match
        /// returns a failure code with fullPath left empty; any exception is wrapped with the file
        /// name.
        /// </summary>
        private ErrorCode ExtractEmbeddedExecutable(string fileName, out string fullPath)
        {
            FileStream streamToOutputTo = null;
            Stream streamToReadFrom = null;

            fullPath = string.Empty;

            try
            {
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

                string[] resources = thisExe.GetManifestResourceNames();

                // Beside the settings file, where the server host loads its certificate.
                string allUsersDataPath = Path.GetDirectoryName(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);

                foreach (string resource in resources)
                {
                    if (resource.ToLower().Trim().EndsWith(fileName.ToLower().Trim()))
                    {
                        string path = Path.Combine(allUsersDataPath, fileName);

                        FileInfo file = new FileInfo(path);

                        if (file.Exists)
                        {
                            // first, attempt to delete the existing file before recreating it
                            FileTools.DeleteFileAndRemoveReadOnly(path);
                        }

                        if (!Directory.Exists(allUsersDataPath))
                        {
                            Directory.CreateDirectory(allUsersDataPath);
                        }

                        streamToOutputTo = file.OpenWrite();

                        streamToReadFrom = thisExe.GetManifestResourceStream(resource);

                        // Copies in 4096-byte chunks until Read returns 0 at the end of the
                        // resource.
                        byte[] buffer = new byte[4096];
                        int count;

                        while ((count = streamToReadFrom.Read(buffer, 0, 4096)) > 0)
                        {
                            streamToOutputTo.Write(buffer, 0, count);
                        }

                        streamToOutputTo.Close();
                        streamToReadFrom.Close();
                        fullPath = path;

                        return new ErrorCode();
                    }
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode("Error extracting embedded file '" + fileName + "'.", ex);
            }
            finally
            {
                // Closing again in finally does no harm after the explicit closes, and it releases
                // the streams when the copy throws partway.
                if (streamToOutputTo != null)
                {
                    streamToOutputTo.Close();
                }

                if (streamToReadFrom != null)
                {
                    streamToReadFrom.Close();
                }
            }

            return new ErrorCode(false, "Unable to locate file '" + fileName + "' as embedded resource.");
        }

        private void StartTimer()
        {
            TimerCallback callback = new TimerCallback(this.ThreadingWork);
            // A due time of 0 runs the first status check at once, then one every 5000 ms.
            this.threadingTimer = new System.Threading.Timer(callback, null, 0, 5000);
        }

        /// <summary>
        /// Creates the settings manager and hands it to both service controllers before the file is
        /// loaded, then starts status polling. A failed load offers a rebuild: declining sets
        /// skipSaveOnClose and closes the form, while accepting clears the set. After that at least
        /// one unit exists, the RemoteSite binding source is built, and the global site and unit
        /// tabs are initialized with their table names.
        /// </summary>
        private void InitializeDataSet()
        {
            DotNetApplicationSettings dataSet = new DotNetApplicationSettings();
            _SettingsManager = new DotNetApplicationSettingsManager(dataSet);

            telsavelServiceController.Initialize(SettingsManager, this);
            dllWatcherServiceControl.Initialize(SettingsManager, this);

            // The timer starts before the load, so polling runs even when the user then declines
            // the rebuild and the form closes.
            this.StartTimer();

            ErrorCode returnCode = SettingsManager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);

            if (!returnCode.Success)
            {
                BMessageBoxWithDetails.ShowError(returnCode.Message, new Exception(returnCode.Details));
                if (BMessageBox.ShowYesNoQuestion(
                    @"Would you like to rebuild the settings file and enter the program?

NOTE:  This will clear any existing settings if you are unsure what you would like to do, please contact JALTARO Support.") != DialogResult.Yes)
                {
                    this.skipSaveOnClose = true;
                    Close();
                    return;
                }
                else
                {
                    SettingsManager.ClearSet();
                }
            }

            // An empty Unit table, from a new or cleared file, gets one unit named Default.
            if (DataSet.Unit.Count <= 0)
            {
                // Saved at once: the unit tab reloads the file before each change.
                SettingsManager.AddUnit("Default");
                SettingsManager.Save();
            }

            this._BindingSource = new BindingSource(DataSet, DataSet.RemoteSite.TableName);

            // Both tabs share SettingsManager; each receives the name of the table it edits.
            this.globalSiteControl1.Initialize(SettingsManager, dataSet.RemoteSite.TableName);
            this.unitSetupControl1.Initialize(SettingsManager, dataSet.Unit.TableName);
        }

        /// <summary>
        /// Handles when the user selects to download the latest version from the client site.
        /// </summary>
        private void DownloadLatestVersion()
        {
            // File.Exists, the delete, FileInfo and Process.Start all resolve this relative name
            // against the current working directory.
            string fileName = "BRALANOROnline_TELSAVEL.exe";

            if (File.Exists(fileName))
            {
                // delete the older version
                try
                {
                    FileTools.DeleteFileAndRemoveReadOnly(fileName);
                }
                catch (Exception ex)
                {
                    BMessageBoxWithDetails.ShowError("Unable to delete specified file.", ex);

                    return;
                }
            }

            using (WebDownload downloadDialog = new WebDownload("BRALANOROnline_TELSAVEL.exe", fileName, "https://update.vendor.example/Support/updates/dotnet/", false))
            {
                downloadDialog.Text = "Download Update For Real-Time Service Administration";
                downloadDialog.ShowDialog();

                // Cancelling the download ends here, without touching the services.
                if (downloadDialog.cancelled)
                {
                    return;
                }

                downloadDialog.Close();

                FileInfo updateInfo = new FileInfo(fileName);

                // A file under 100000 bytes is treated as a failed download, and nothing is
                // started.
                if (updateInfo.Length < 100000)
                {
                    BMessageBox.Show("Failed downloading update.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Both services are marked in progress before the downloaded program starts and this
            // application exits.
            this.telsavelServiceController.AttemptServiceStatusChange(StatusChangeType.InProgress);
            this.dllWatcherServiceControl.AttemptServiceStatusChange(StatusChangeType.InProgress);

            Process.Start(fileName);
            Application.Exit();
        }

        /// <summary>
        /// Updates the UI with the service statuses.
        /// </summary>
        private void UpdateServiceStatuses()
        {
            // Post queues the updates without waiting, so a timer tick never blocks on the UI
            // thread.
            this.context.Post(
                state =>
                {
                    this.telsavelServiceController.UpdateStatus();

                    this.dllWatcherServiceControl.UpdateStatus();
                },
                null);
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        /// <returns>An ErrorCode indicating if the settings were saved successfully.</returns>
        public ErrorCode SaveSettings()
        {
            string fullPath;
            // The embedded certificate file is written beside the settings file first; a failed
            // extraction returns before Save runs.
            ErrorCode returnCode = this.ExtractEmbeddedExecutable("TELSAVEL_Client.pfx", out fullPath);

            if (!returnCode.Success)
            {
                return returnCode;
            }

            returnCode = SettingsManager.Save();

            if (!returnCode.Success)
            {
                return returnCode;
            }

            return new ErrorCode();
        }

        /// <summary>
        /// Appends Remote Assistance and Download Latest Program Version, each after a separator,
        /// to the designer's Tools items; their string tags are what command_Click compares
        /// against.
        /// </summary>
        public void LoadToolsMenu()
        {
            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();

            this.tsbTools.DropDownItems.Add(new ToolStripSeparator());

            toolStripMenuItem = new ToolStripMenuItem();

            toolStripMenuItem.Text = "&Remote Assistance...";

            toolStripMenuItem.Click += new EventHandler(this.command_Click);

            toolStripMenuItem.Tag = "RemoteAssistance";

            this.tsbTools.DropDownItems.Add(toolStripMenuItem);

            this.tsbTools.DropDownItems.Add(new ToolStripSeparator());

            toolStripMenuItem = new ToolStripMenuItem();

            toolStripMenuItem.Text = "&Download Latest Program Version...";

            toolStripMenuItem.Click += new EventHandler(this.command_Click);

            toolStripMenuItem.Tag = "DownloadLatestVersion";

            this.tsbTools.DropDownItems.Add(toolStripMenuItem);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moving to tab 0 while the Global Site Settings control is editing forces the
            // selection back to tab 1 and warns the user. This relies on the designer's tab order,
            // with Unit Settings first.
            if (this.tabControl1.SelectedIndex == 0)
            {
                if (this.tabControl1.TabPages.Count > 1 &&
                    this.tabControl1.TabPages[1].Controls.Count > 0 &&
                    (this.tabControl1.TabPages[1].Controls[0] as GlobalSiteControl).Editing)
                {
                    this.tabControl1.SelectedIndex = 1;
                    BMessageBox.Show("Please save your changes before leaving the Global Site Settings tab", "Pending Changes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Reloads the settings file, asks the manager for the ids of missing units, and rebuilds
        /// them from an xlsx export the user picks. Each recovered id is removed from the missing
        /// list and counted, and the unit names gathered in createdUnitNames are listed in a
        /// MissingUnits form at the end.
        /// </summary>
        private void recoverMissingUnitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (BMessageBox.Show(
                "This process will attempt to reconstruct the unit records in the settings file from the application settings.  Continue?",
                "Recover Units?",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            ErrorCode result = SettingsManager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);

            if (!result.Success)
            {
                BMessageBox.Show("Could not load settings file " + result.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // find the missing units
            List<int> missingUnits = this.SettingsManager.FindMissingUnits();
            int totalMissing = missingUnits.Count;
            int matched = 0;
            int addIndex = 0;
            List<string> createdUnitNames = new List<string>();

            BMessageBox.Show(string.Format("{0} missing units detected", missingUnits.Count), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // With no missing units the process stops after reporting the count.
            if (missingUnits.Count == 0)
            {
                return;
            }

            // get the file
            BMessageBoxWithDetails.Show("Upload an xlsx export from the UnzipperPaths table that contains the missing units using the following query:", "Upload data file",
              @"select * from UnzipperPaths where unitID in (
SELECT UnitID
  FROM [ISAdminDB].[dbo].[Units] where RemoteServerIPNordevex='<We-Host Server IP>'
  ) and pathType not in ( 'SQLAttachPath' ,'Data', 'upload')
  order by unitName", MessageBoxButtons.OK, MessageBoxIcon.Information);
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "xlsx files (*.xlsx)|*.xlsx";
                openFileDialog.FilterIndex = 1;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string file = openFileDialog.FileName;
                    using (var p = new ProgressDialog("Restoring units", "Restoring Units"))
                    {
                        p.ShowDialog();
                        using (ExcelApplication excelApp = new ExcelApplication())
                        {
                            ExcelWorkbook wb = excelApp.Open(file);
                            ExcelRange range = wb.WorkSheets.GetWorksheet(1).LargestRangeWithValues;

                            object[,] data = new Object[range.RowCount, range.ColumnCount];
                            range.GetValues(out data);

                            int rows = range.RowCount;
                            int cols = range.ColumnCount;
                            string SQLServerName = null;
                            string SQLDatabaseName = null;
                            // Row 1 is the header and is skipped; columns 1 to 4 are read as unit
                            // name, value, path type and unit id. The progress dialog is
                            // refreshed, and DoEvents keeps the window responsive throughout the
                            // loop.
                            for (int i = 1; i <= rows; i++)
                            {
                                Application.DoEvents();
                                p.UpdateProgress(i, rows);
                                p.BringToFront();
                                p.Update();

                                if (i != 1)
                                {
                                    // A row that fails to read or convert, such as one with an
                                    // empty cell, is skipped by the empty catch, and the loop
                                    // continues.
                                    try
                                    {
                                        string unitName = data[i, 1].ToString();
                                        string value = data[i, 2].ToString();
                                        string pathType = data[i, 3].ToString();
                                        int UnitID = data[i, 4].ToType<int>();
                                        // Server and database names accumulate across rows. For
                                        // example, a SQLServerName row with value S1 followed by a
                                        // SQLDatabaseName row with D1 and unit id 7 calls
                                        // AddMissingUnit on the second row with S1, D1 and 7; both
                                        // names then reset for the next pair.
                                        if (pathType == "SQLServerName")
                                        {
                                            SQLServerName = value;
                                        }
                                        else if (pathType == "SQLDatabaseName")
                                        {
                                            SQLDatabaseName = value;
                                        }

                                        if (SQLDatabaseName != null && SQLServerName != null && UnitID != 0)
                                        {
                                            int recoveredUnitId = this.SettingsManager.AddMissingUnit(missingUnits, unitName, SQLServerName, SQLDatabaseName, UnitID, ref addIndex, createdUnitNames);
                                            SQLServerName = null;
                                            SQLDatabaseName = null;
                                            // A non-zero id counts as a match and comes off the
                                            // missing list that later calls receive; addIndex and
                                            // createdUnitNames also carry over from one call to
                                            // the next.
                                            if (recoveredUnitId != 0)
                                            {
                                                missingUnits.Remove(recoveredUnitId);
                                                matched++;
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            // Saved is set before Close, so the workbook is closed as unchanged
                            // before the application quits.
                            wb.Saved = true;
                            wb.Close();
                            excelApp.Quit();
                        }

                        p.Close();
                    }
                }
            }

            // totalMissing was taken before the loop, so the counts compare against the original
            // number of missing units.
            BMessageBox.Show(string.Format("{0} of {1} missing units matched.  {2} units created", matched, totalMissing, createdUnitNames.Count()), "Process Complete", MessageBoxButtons.OK);

            if (createdUnitNames.Count > 0)
            {
                Forms.MissingUnits frm = new Forms.MissingUnits(createdUnitNames);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Tools menu holds the install, uninstall, credentials, dependency
        /// and recovery items, with recovery hidden until OnLoad shows it. Unit Settings is the
        /// first tab and Global Site Settings the second, which OnKeyDown and
        /// tabControl1_SelectedIndexChanged rely on. The two service controller controls sit in the
        /// top group panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new BMenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.tsbTools = new ToolStripMenuItem();
            this.installRealTimeServiceToolStripMenuItem = new ToolStripMenuItem();
            this.uninstallRealTimeServiceToolStripMenuItem = new ToolStripMenuItem();
            this.setLogonCredentialsOnServicesToolStripMenuItem = new ToolStripMenuItem();
            this.fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem = new ToolStripMenuItem();
            this.recoverMissingUnitsToolStripMenuItem = new ToolStripMenuItem();
            this.bralaNorSiteToolsToolStripMenuItem = new ToolStripMenuItem();
            this.refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem = new ToolStripMenuItem();
            this.panel2 = new BPanel();
            this.tabControl1 = new BWinTabControl();
            this.tabPage2 = new TabPage();
            this.unitSetupControl1 = new UnitSetupControl();
            this.tabPage3 = new TabPage();
            this.globalSiteControl1 = new GlobalSiteControl();
            this.panel1 = new BPanel();
            this.gpServiceController = new GroupPanel();
            this.dllWatcherServiceControl = new ServiceControllerControl();
            this.telsavelServiceController = new ServiceControllerControl();
            this.installAggregatorAndDLLWatcherOnlyToolStripMenuItem = new ToolStripMenuItem();
            this.uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gpServiceController.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = Color.Green;
            this.llHelpVideo.Location = new Point(12, 240);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new Font("Segoe UI", 9F);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.tsbTools,
                this.bralaNorSiteToolsToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(784, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(93, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tsbTools
            // 
            this.tsbTools.DropDownItems.AddRange(new ToolStripItem[] {
                this.installRealTimeServiceToolStripMenuItem,
                this.uninstallRealTimeServiceToolStripMenuItem,
                this.installAggregatorAndDLLWatcherOnlyToolStripMenuItem,
                this.uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem,
                this.setLogonCredentialsOnServicesToolStripMenuItem,
                this.fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem,
                this.recoverMissingUnitsToolStripMenuItem});
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new Size(46, 20);
            this.tsbTools.Text = "&Tools";
            // 
            // installRealTimeServiceToolStripMenuItem
            // 
            this.installRealTimeServiceToolStripMenuItem.Name = "installRealTimeServiceToolStripMenuItem";
            this.installRealTimeServiceToolStripMenuItem.Size = new Size(414, 22);
            this.installRealTimeServiceToolStripMenuItem.Text = "Install Aggregator, DLL Watcher,  and ALL Application Services";
            this.installRealTimeServiceToolStripMenuItem.Click += new EventHandler(this.installRealTimeServiceToolStripMenuItem_Click);
            // 
            // uninstallRealTimeServiceToolStripMenuItem
            // 
            this.uninstallRealTimeServiceToolStripMenuItem.Name = "uninstallRealTimeServiceToolStripMenuItem";
            this.uninstallRealTimeServiceToolStripMenuItem.Size = new Size(414, 22);
            this.uninstallRealTimeServiceToolStripMenuItem.Text = "Uninstall Aggregator, DLL Watcher, and ALL Application Services";
            this.uninstallRealTimeServiceToolStripMenuItem.Click += new EventHandler(this.uninstallRealTimeServiceToolStripMenuItem_Click);
            // 
            // setLogonCredentialsOnServicesToolStripMenuItem
            // 
            this.setLogonCredentialsOnServicesToolStripMenuItem.Name = "setLogonCredentialsOnServicesToolStripMenuItem";
            this.setLogonCredentialsOnServicesToolStripMenuItem.Size = new Size(414, 22);
            this.setLogonCredentialsOnServicesToolStripMenuItem.Text = "Set Logon Credentials on Services";
            this.setLogonCredentialsOnServicesToolStripMenuItem.Click += new EventHandler(this.setLogonCredentialsOnServicesToolStripMenuItem_Click);
            // 
            // fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem
            // 
            this.fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem.Name = "fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem";
            this.fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem.Size = new Size(414, 22);
            this.fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem.Text = "Fix Service Dependances (Use if Aggregator won't start)";
            this.fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem.Click += new EventHandler(this.fixServiceDependancesUseIfAggregatorWontStartToolStripMenuItem_Click);
            // 
            // recoverMissingUnitsToolStripMenuItem
            // 
            this.recoverMissingUnitsToolStripMenuItem.Name = "recoverMissingUnitsToolStripMenuItem";
            this.recoverMissingUnitsToolStripMenuItem.Size = new Size(414, 22);
            this.recoverMissingUnitsToolStripMenuItem.Text = "Recover Missing Units";
            this.recoverMissingUnitsToolStripMenuItem.Visible = false;
            this.recoverMissingUnitsToolStripMenuItem.Click += new EventHandler(this.recoverMissingUnitsToolStripMenuItem_Click);
            // 
            // bralaNorSiteToolsToolStripMenuItem
            // 
            this.bralaNorSiteToolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem});
            this.bralaNorSiteToolsToolStripMenuItem.Name = "bralaNorSiteToolsToolStripMenuItem";
            this.bralaNorSiteToolsToolStripMenuItem.Size = new Size(92, 20);
            this.bralaNorSiteToolsToolStripMenuItem.Text = "BRALANOR Site Tools";
            // 
            // refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem
            // 
            this.refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem.Name = "refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem";
            this.refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem.Size = new Size(410, 22);
            this.refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem.Text = "Refresh Unit Settings in Service (This will NOT restart the service)";
            this.refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem.Click += new EventHandler(this.refreshUnitSettingsInServiceThisWillNOTRestartTheServiceToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(232, 232, 232);
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(6, 90);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(0, 10, 0, 0);
            this.panel2.Size = new Size(772, 442);
            this.panel2.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Font = new Font("Tahoma", 8.25F);
            this.tabControl1.InsideGroupPanel = false;
            this.tabControl1.ItemSize = new Size(97, 18);
            this.tabControl1.Location = new Point(0, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedItemTextColor = Color.Black;
            this.tabControl1.Size = new Size(772, 432);
            this.tabControl1.TabControlBackColor = Color.FromArgb(232, 232, 232);
            this.tabControl1.TabIndex = 7;
            this.tabControl1.TabStop = false;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = Color.LightGray;
            this.tabPage2.Controls.Add(this.unitSetupControl1);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(764, 406);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Unit Settings";
            // 
            // unitSetupControl1
            // 
            this.unitSetupControl1.BackColor = Color.LightGray;
            this.unitSetupControl1.BindingSourcePosition = 0;
            this.unitSetupControl1.Dock = DockStyle.Fill;
            this.unitSetupControl1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.unitSetupControl1.Location = new Point(3, 3);
            this.unitSetupControl1.Name = "unitSetupControl1";
            this.unitSetupControl1.Size = new Size(758, 400);
            this.unitSetupControl1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = Color.LightGray;
            this.tabPage3.Controls.Add(this.globalSiteControl1);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(764, 406);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Global Site Settings";
            // 
            // globalSiteControl1
            // 
            this.globalSiteControl1.BackColor = Color.LightGray;
            this.globalSiteControl1.Dock = DockStyle.Fill;
            this.globalSiteControl1.Editing = false;
            this.globalSiteControl1.Location = new Point(0, 0);
            this.globalSiteControl1.Name = "globalSiteControl1";
            this.globalSiteControl1.Size = new Size(764, 406);
            this.globalSiteControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(232, 232, 232);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.gpServiceController);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(6, 10, 6, 6);
            this.panel1.Size = new Size(784, 538);
            this.panel1.TabIndex = 7;
            // 
            // gpServiceController
            // 
            this.gpServiceController.Controls.Add(this.dllWatcherServiceControl);
            this.gpServiceController.Controls.Add(this.telsavelServiceController);
            this.gpServiceController.Dock = DockStyle.Top;
            this.gpServiceController.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpServiceController.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gpServiceController.HeaderText = "Service Controller";
            this.gpServiceController.Location = new Point(6, 10);
            this.gpServiceController.Name = "gpServiceController";
            this.gpServiceController.Padding = new Padding(3, 20, 3, 3);
            this.gpServiceController.Size = new Size(772, 80);
            this.gpServiceController.TabIndex = 0;
            this.gpServiceController.Text = "groupBox1";
            // 
            // dllWatcherServiceControl
            // 
            this.dllWatcherServiceControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dllWatcherServiceControl.HideDependencies = true;
            this.dllWatcherServiceControl.Location = new Point(3, 46);
            this.dllWatcherServiceControl.Name = "dllWatcherServiceControl";
            this.dllWatcherServiceControl.ServiceType = NORDEVEXServiceType.DllWatcher;
            this.dllWatcherServiceControl.Size = new Size(763, 29);
            this.dllWatcherServiceControl.TabIndex = 2;
            // 
            // telsavelServiceController
            // 
            this.telsavelServiceController.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.telsavelServiceController.HideDependencies = false;
            this.telsavelServiceController.Location = new Point(3, 20);
            this.telsavelServiceController.Name = "telsavelServiceController";
            this.telsavelServiceController.ServiceType = NORDEVEXServiceType.TELSAVEL;
            this.telsavelServiceController.Size = new Size(763, 25);
            this.telsavelServiceController.TabIndex = 1;
            // 
            // installAggregatorAndDLLWatcherOnlyToolStripMenuItem
            // 
            this.installAggregatorAndDLLWatcherOnlyToolStripMenuItem.Name = "installAggregatorAndDLLWatcherOnlyToolStripMenuItem";
            this.installAggregatorAndDLLWatcherOnlyToolStripMenuItem.Size = new Size(414, 22);
            this.installAggregatorAndDLLWatcherOnlyToolStripMenuItem.Text = "Install Aggregator and DLL Watcher Only";
            this.installAggregatorAndDLLWatcherOnlyToolStripMenuItem.Click += new EventHandler(this.installAggregatorAndDLLWatcherOnlyToolStripMenuItem_Click);
            // 
            // uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem
            // 
            this.uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem.Name = "uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem";
            this.uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem.Size = new Size(414, 22);
            this.uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem.Text = "Uninstall Aggregator and DLL Watcher Only";
            this.uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem.Click += new EventHandler(this.uninstallAggregatorAndDLLWatcherOnlyToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 562);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new Size(800, 600);
            this.Name = "MainForm";
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "Real Time Service Administrator";
            this.Controls.SetChildIndex(this.menuStrip1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gpServiceController.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
#endregion
