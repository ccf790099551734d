using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using MelveTor;
using Telsavel.Administration.Forms;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.Tools;

namespace Telsavel.Administration.Controls
{
    /// <summary>
    /// One service's line in the main window: its name and status, start/stop/restart, and its
    /// dependencies. In multiple service mode the real-time line stands for the aggregator service.
    /// </summary>
    public class ServiceControllerControl : BRALANORUserControl
    {
        private BLabel lbServiceName;
        private BLabel lbStatus;
        private BButton btnStart;
        private BButton btnStop;
        private BButton btnRestart;
        private BLinkLabel llDependencies;
        private UnitSetupControl multipleServiceUnitSetup;
        /// <summary>
        /// Set by AttemptServiceStatusChange and cleared only when its background change completes.
        /// While it is set, UpdateStatus leaves the line alone.
        /// </summary>
        private bool inProgress;

        public NORDEVEXServiceType ServiceType { get; set; }

        public NORDEVEXServiceManager ServiceManager { get; private set; }

        public bool HideDependencies
        {
            get { return !llDependencies.Visible; }
            set { llDependencies.Visible = !value; }
        }

        public ServiceControllerControl()
        {
            this.InitializeComponent();
        }

        public void SetMultipleServiceMode(UnitSetupControl unitSetupControl)
        {
            this.multipleServiceUnitSetup = unitSetupControl;
        }

        public void Initialize(DotNetApplicationSettingsManager settingsManager, MainForm mainForm)
        {
            ApplicationType? appType = null;
            // Only the TELSAVEL line in multiple service mode gets ApplicationType.None. Every
            // other line passes null.
            if (this.multipleServiceUnitSetup != null && this.ServiceType == NORDEVEXServiceType.TELSAVEL)
                appType = ApplicationType.None;
            this.ServiceManager = new NORDEVEXServiceManager(this.ServiceType, appType);
            // Added only once, so a second Initialize keeps the manager first registered for None.
            if (appType.HasValue && !this.multipleServiceUnitSetup.ServiceManagerDictionary.ContainsKey(appType.Value))
                this.multipleServiceUnitSetup.ServiceManagerDictionary.Add(appType.Value, this.ServiceManager);
            this.lbServiceName.Text = this.ServiceManager.ServiceDisplayName;
            this.UpdateStatus();
        }

        /// <summary>
        /// Asks the running service (and in multiple service mode every application service) to
        /// reload the unit settings, without a restart.
        /// </summary>
        public void RefreshSettings()
        {
            var result = new ErrorCode();
            var managers = new List<NORDEVEXServiceManager> { this.ServiceManager };
            if (this.multipleServiceUnitSetup != null)
                managers = this.multipleServiceUnitSetup.ServiceManagerDictionary.Values.ToList();
            foreach (var manager in managers)
            {
                try
                {
                    // A service that is not installed or not running is skipped without an error.
                    if (manager.IsInstalled && manager.ServiceStatus == ServiceControllerStatus.Running)
                        manager.ServiceController.ExecuteCommand(ServiceTools.RefreshCommand);
                }
                catch (Exception ex)
                {
                    // Errors are gathered one per service, and the loop goes on to the next
                    // service.
                    result.CombineErrorCode(new ErrorCode("Could not refresh the settings of '" + manager.ServiceDisplayName + "'.", ex));
                }
            }
            if (result.Success)
                BMessageBox.ShowInformation("The unit settings were sent to the running service(s).");
            else
                BMessageBox.ShowError(result.GetCombinedErrorString());
        }

        /// <summary>
        /// InProgress only marks the line busy (another part of the program changes the service);
        /// the other changes run in the background and the status follows.
        /// </summary>
        public void AttemptServiceStatusChange(StatusChangeType status)
        {
            this.inProgress = true;
            // The buttons go off before any work starts, so a second click cannot start another
            // change.
            this.SetButtons();
            if (status == StatusChangeType.InProgress)
            {
                this.lbStatus.Text = "In progress...";
                return;
            }

            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => e.Result = this.ServiceManager.SetStatus(status);
            worker.RunWorkerCompleted += (sender, e) =>
            {
                // Cleared before UpdateStatus, which returns early while inProgress is set.
                this.inProgress = false;
                // Error is checked first because reading e.Result after DoWork threw rethrows the
                // exception.
                var result = e.Error != null ? new ErrorCode(e.Error) : (ErrorCode)e.Result;
                if (!result.Success)
                    BMessageBox.ShowError(result.GetCombinedErrorString());
                this.UpdateStatus();
            };
            worker.RunWorkerAsync();
        }

        public void UpdateStatus()
        {
            // ServiceManager stays null until Initialize runs.
            if (this.ServiceManager == null || this.inProgress)
                return;
            try
            {
                this.lbStatus.Text = this.ServiceManager.ServiceStatusText;
            }
            catch (Exception ex)
            {
                this.lbStatus.Text = "Error: " + ex.Message;
            }
            this.SetButtons();
        }

        private void SetButtons()
        {
            var status = this.lbStatus.Text;
            // The buttons follow the exact status text. "Error: ..." or any status other than
            // Stopped or Running leaves all three off.
            this.btnStart.Enabled = !this.inProgress && status == "Stopped";
            this.btnStop.Enabled = this.btnRestart.Enabled = !this.inProgress && status == "Running";
        }

        private void llDependencies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes (and is disposed) in its constructor when the service is not installed.
            using (var form = new EditServiceDependenciesForm(this.ServiceManager.ServiceName, this.multipleServiceUnitSetup != null))
                if (!form.IsDisposed)
                    form.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            this.lbServiceName = new BLabel();
            this.lbStatus = new BLabel();
            this.btnStart = new BButton();
            this.btnStop = new BButton();
            this.btnRestart = new BButton();
            this.llDependencies = new BLinkLabel();
            this.SuspendLayout();

            this.lbServiceName.Location = new Point(3, 5);
            this.lbServiceName.Size = new Size(260, 17);
            this.lbStatus.Location = new Point(266, 5);
            this.lbStatus.Size = new Size(150, 17);
            this.btnStart.Location = new Point(420, 1);
            this.btnStart.Size = new Size(70, 23);
            this.btnStart.Text = "Start";
            this.btnStart.Click += (sender, e) => this.AttemptServiceStatusChange(StatusChangeType.Start);
            this.btnStop.Location = new Point(494, 1);
            this.btnStop.Size = new Size(70, 23);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += (sender, e) => this.AttemptServiceStatusChange(StatusChangeType.Stop);
            this.btnRestart.Location = new Point(568, 1);
            this.btnRestart.Size = new Size(70, 23);
            this.btnRestart.Text = "Restart";
            this.btnRestart.Click += (sender, e) => this.AttemptServiceStatusChange(StatusChangeType.Restart);
            this.llDependencies.Location = new Point(644, 5);
            this.llDependencies.Size = new Size(110, 17);
            this.llDependencies.Text = "Dependencies...";
            this.llDependencies.LinkClicked += this.llDependencies_LinkClicked;

            this.Controls.AddRange(new Control[] { this.lbServiceName, this.lbStatus, this.btnStart, this.btnStop, this.btnRestart, this.llDependencies });
            this.Size = new Size(763, 25);
            this.ResumeLayout(false);
        }
    }
}
