/*
 * Hosts a dialog that runs a BProcess over a population chosen in a PopulationSelector, either as
 * a proof run or as a live run that the process is told to save to the database. Run copies these
 * choices into processes implementing IProcessOptions, subscribes Process_ProcessCompleted and
 * shows a modal ProgressDialog. The completion handler reports errors, calls
 * RunPostProcessRoutines and then shows ErrorCode or StatusList results according to the display
 * flags. After a fully successful proof run the user may go straight to a live run, which calls
 * Run again; a successful live run closes the form. Subclasses customize behaviour through the
 * virtual methods and protected controls.
 */
#region USING DIRECTIVES

using System;
using System.Drawing;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Interfaces;
using MelveTor.Threading;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;

#endregion

namespace LanbeLia.Dialog.Base
{
    public class ProcessForm : BRALANORForm
    {
        //-------------------------------------------------------------------------
        #region === Properties ===================================================
        //-------------------------------------------------------------------------

        private MelveTor.BProcess _Process;
        /// <summary>
        /// Must be set before Run, which reads it without a null check; the public constructor
        /// supplies it.
        /// </summary>
        public MelveTor.BProcess Process
        {
            get { return _Process; }
            set { _Process = value; }
        }

        #region Progress Style
        //-------------------------------------------------------------------------

        private System.Windows.Forms.ProgressBarStyle _ProgressStyle = System.Windows.Forms.ProgressBarStyle.Continuous;

        /// <summary>
        /// Copied to each ProgressDialog's Style when Run opens it; changing it has no effect on a
        /// dialog already showing.
        /// </summary>
        public System.Windows.Forms.ProgressBarStyle ProgressStyle
        {
            get { return _ProgressStyle; }
            set
            {
                if (_ProgressStyle == value) { return; }
                _ProgressStyle = value;
            }
        }

        //-------------------------------------------------------------------------
        #endregion

        public string Description
        {
            get { return lbDescription.Text; }
            set { lbDescription.Text = value; }
        }

        /// <summary>
        /// Exposes the designer's selector so callers can inspect or adjust the population that Run
        /// passes to the process.
        /// </summary>
        public PopulationSelector PopulationSelector
        {
            get { return populationSelector1; }
        }

        /// <summary>
        /// Passed as the last argument of MiscTools.DisplayStatus for StatusList results; it has no
        /// effect on ErrorCode results or when NeverDisplayStatusReportResults is set.
        /// </summary>
        private bool _AlwaysDisplayStatusReportResults;
        /// <summary>
        /// Gets/sets whether a dialog box is displayed after the process
        /// completes. Even when the process succeeds with no warnings,
        /// the dialog box is still displayed.
        /// -------------------------
        /// This does not typically apply to single-transaction processes, such
        /// as archiving and restoring databases. For those, there's usually only
        /// one result carried back in ProcessCompletedEventArgs: an error code, instead
        /// of a list like in a StatusList object.
        /// -------------------------
        /// This also will not apply if the user selects to automatically do a live
        /// run after a proof run. In this case, the result dialog is delayed until
        /// after the live run is complete.
        /// </summary>
        public bool AlwaysDisplayStatusReportResults
        {
            get { return _AlwaysDisplayStatusReportResults; }
            set
            {
                if (_AlwaysDisplayStatusReportResults == value) { return; }
                _AlwaysDisplayStatusReportResults = value;
            }
        }

        /// <summary>
        /// Checked after e.Error and after RunPostProcessRoutines, so a true value suppresses
        /// ErrorCode and StatusList reporting but not the error message for a failed process.
        /// </summary>
        private bool _NeverDisplayStatusReportResults;
        /// <summary>
        /// Gets/sets whether the user sees results of the process even if there are no errors.
        /// </summary>
        public bool NeverDisplayStatusReportResults
        {
            get { return _NeverDisplayStatusReportResults; }
            set
            {
                if (_NeverDisplayStatusReportResults == value) { return; }
                _NeverDisplayStatusReportResults = value;
            }
        }

        /// <summary>
        /// Read at the end of Run; when true the status report link stays hidden even after a run.
        /// </summary>
        private bool _AlwaysHideViewStatusReportLink;
        public bool AlwaysHideViewStatusReportLink
        {
            get { return _AlwaysHideViewStatusReportLink; }
            set
            {
                if (_AlwaysHideViewStatusReportLink == value) { return; }
                _AlwaysHideViewStatusReportLink = value;
            }
        }

        //-------------------------------------------------------------------------
        #endregion
        #region === Constructors & Destructor ====================================
        //-------------------------------------------------------------------------

        protected ProcessForm()
        {
            InitializeComponent();

            // The link starts hidden and is shown only once Run has finished without closing the
            // form.
            linkViewStatusReport.Visible = false;
            // Proof run is the default, so a first click on Run sets SaveToDatabase to false.
            rbProofRun.Checked = true;
        }

        //-------------------------------------------------------------------------

        public ProcessForm(MelveTor.BProcess process, DatabaseConnectionInformation connectionInfo, MelveTor.Data.TableInformation tableInfo)
            : this()
        {
            pictureBox1.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            this._Process = process;
            this.connectionInfo = connectionInfo;
            this.tableInfo = tableInfo;

            // The selector is initialized with the application-wide connection information and
            // user, not with the connectionInfo argument, which is only stored.
            populationSelector1.Initialize(LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation, tableInfo, LanbeLia.Settings.ApplicationGlobal.User);
        }

        //-------------------------------------------------------------------------
        #endregion
        #region === Events =======================================================
        //-------------------------------------------------------------------------

        private void btnRun_Click(object sender, EventArgs e)
        {
            Run();
            System.Windows.Forms.Application.DoEvents();
        }

        //-------------------------------------------------------------------------

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult ends the modal loop and hides
            // the form.
            DialogResult = DialogResult.Cancel;
            System.Windows.Forms.Application.DoEvents();
        }

        //-------------------------------------------------------------------------

        protected virtual void Process_ProcessCompleted(object sender, ProcessCompletedEventArgs e)
        {
            // If there was an error, show the error now
            if (e.Error != null)
            {
                // The space is inserted only for a non-empty name: Name "Payroll" gives "The
                // Payroll process encountered errors.", while an empty name gives "The process
                // encountered errors."
                string title = string.Format("The {0}{1}process encountered errors.", Process.Name, string.IsNullOrEmpty(Process.Name) ? string.Empty : " ");
                UserInterface.BMessageBoxWithDetails.Show(title, e.Error);
                // Returning here skips RunPostProcessRoutines and any result report after an
                // error.
                return;
            }

            // Additional routine(s) to run after the process is done
            RunPostProcessRoutines(e);

            // A null result, a cancelled run or the Never flag ends handling after the
            // post-process routines; result types other than ErrorCode and StatusList fall through
            // both branches and show nothing.
            if (e.Result == null || e.Cancelled || NeverDisplayStatusReportResults) { return; }

            // Report results
            if (e.Result is MelveTor.ErrorCode)
            {
                ShowErrorCodeResults(e.Result as MelveTor.ErrorCode);
            }
            else if (e.Result is StatusList)
            {
                MiscTools.DisplayStatus(e.Result as StatusList, this.Process.Name, AlwaysDisplayStatusReportResults);
            }
        }

        private void linkViewErrorReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnViewErrorReportClicked();
        }

        //-------------------------------------------------------------------------
        #endregion
        #region === Private Methods ==============================================
        //-------------------------------------------------------------------------

        protected virtual void OnViewErrorReportClicked()
        {
            // Only a Process implementing IProcessOptions has a status report to show.
            IProcessOptions options = Process as IProcessOptions;
            // A process without IProcessOptions has no StatusList, so the click does nothing.
            if (options == null) { return; }
            MiscTools.RunStatusReport(options.StatusList);
        }

        /// <summary>
        /// Runs the process modally and, on full success, either offers to continue with a live run
        /// or closes the form. Because the confirmation calls Run again, a proof run followed by
        /// Yes leads to a nested live run; when that returns, the outer call still continues to the
        /// final link update.
        /// </summary>
        protected virtual void Run()
        {
            // Assign settings
            if (Process is IProcessOptions)
            {
                (Process as IProcessOptions).SaveToDatabase = rbLiveRun.Checked;
                (Process as IProcessOptions).Population = populationSelector1.Population;
            }
            // Removing before adding leaves at most one subscription of this handler however many
            // times Run is called, so results are not reported twice.
            Process.ProcessCompleted -= Process_ProcessCompleted;
            Process.ProcessCompleted += Process_ProcessCompleted;
            string title = string.IsNullOrEmpty(_Process.Name) ? "Running Process" : Process.Name;
            using (ProgressDialog progDialog = new ProgressDialog(Process, title, title))
            {
                progDialog.Style = ProgressStyle;
                progDialog.ShowDialog();
                // Success here needs the dialog to report Completed, the process to implement
                // IProcessOptions, and both Results and StatusList to succeed; otherwise the form
                // stays open and only the link is updated.
                if (progDialog.Result == CompletionResult.Completed && progDialog.Process is IProcessOptions && (progDialog.Process as IProcessOptions).Results.Success
                && (progDialog.Process as IProcessOptions).StatusList.Success)
                {
                    if (rbProofRun.Checked)
                    {
                        var result = UserInterface.BMessageBox.Show("Would you like to execute a Live Run (commit changes and generate report) now?", "Confirmation",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Any answer but No starts the live run, with rbLiveRun checked so the
                        // nested Run sets SaveToDatabase to true.
                        if (result != DialogResult.No)
                        {
                            rbLiveRun.Checked = true;
                            Run();
                        }
                    }
                    else
                    {
                        // A successful live run closes the form and returns before the link update
                        // below.
                        this.Close();
                        return;
                    }
                }
            }
            linkViewStatusReport.Visible = !AlwaysHideViewStatusReportLink;
        }

        /// <summary>
        /// This process is run after the main process has completed
        /// and after the result status has been checked for problems.
        /// </summary>
        protected virtual void RunPostProcessRoutines(ProcessCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the Results of the process as IProcessOptions under a title that concatenates the
        /// process name.
        /// </summary>
        private void ShowErrorReport()
        {
            string title = "Error running " + this.Process.Name + " process.";
            MiscTools.DisplayError((Process as IProcessOptions).Results, false, title);
        }

        private void ShowErrorCodeResults(MelveTor.ErrorCode errorCode)
        {
            // Same name formatting as the error title in Process_ProcessCompleted, used for both
            // outcomes.
            string failText = string.Format("The {0}{1}process encountered errors.", _Process.Name, string.IsNullOrEmpty(_Process.Name) ? string.Empty : " ");
            string successText = string.Format("The {0}{1}process succeeded.", _Process.Name, string.IsNullOrEmpty(_Process.Name) ? string.Empty : " ");

            // A failing code goes to MiscTools.DisplayError with true as the second argument; a
            // successful one gets a plain information box.
            if (!errorCode.Success)
            {
                MiscTools.DisplayError(errorCode, true, failText);
            }
            else
            {
                UserInterface.BMessageBox.Show(successText, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //-------------------------------------------------------------------------
        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three docked panels: bPanel2 at the top with the description and population
        /// selector, bPanel1 at the bottom with the proof/live options and Run/Cancel buttons, and
        /// bPanel3 filling the rest with the Options group. bPanel3 is added to Controls first, so
        /// under WinForms docking it is laid out last and takes the space left between the others.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelRunCancel = new LanbeLia.Controls.Common.BPanel();
            this.btnRun = new LanbeLia.Controls.Common.BButton();
            this.btnCancel = new LanbeLia.Controls.Common.BButton();
            this.bevelRunCancel = new LanbeLia.Controls.BevelLine();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbDescription = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel3 = new LanbeLia.Controls.GroupPanel();
            this.populationSelector1 = new LanbeLia.Controls.Common.PopulationSelector();
            this.gpProcess = new LanbeLia.Controls.GroupPanel();
            this.linkViewStatusReport = new LanbeLia.Controls.Common.BLinkLabel();
            this.lbProcessDescription = new LanbeLia.Controls.Common.BLabel();
            this.rbProofRun = new LanbeLia.Controls.Common.BRadioButton();
            this.rbLiveRun = new LanbeLia.Controls.Common.BRadioButton();
            this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
            this.bPanel2 = new LanbeLia.Controls.Common.BPanel();
            this.bPanel3 = new LanbeLia.Controls.Common.BPanel();
            this.panelRunCancel.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gpProcess.SuspendLayout();
            this.bPanel1.SuspendLayout();
            this.bPanel2.SuspendLayout();
            this.bPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRunCancel
            // 
            this.panelRunCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelRunCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelRunCancel.Controls.Add(this.btnRun);
            this.panelRunCancel.Controls.Add(this.btnCancel);
            this.panelRunCancel.Location = new System.Drawing.Point(8, 117);
            this.panelRunCancel.Name = "panelRunCancel";
            this.panelRunCancel.Size = new System.Drawing.Size(488, 39);
            this.panelRunCancel.TabIndex = 13;
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRun.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.ForeColor = System.Drawing.Color.Black;
            this.btnRun.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRun.Location = new System.Drawing.Point(332, 13);
            this.btnRun.Name = "btnRun";
            this.btnRun.ReadOnly = false;
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 7;
            this.btnRun.Text = "&Run";
            this.btnRun.UseVisualStyleBackColor = false;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(413, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bevelRunCancel
            // 
            this.bevelRunCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelRunCancel.Angle = 90;
            this.bevelRunCancel.Location = new System.Drawing.Point(11, 123);
            this.bevelRunCancel.Name = "bevelRunCancel";
            this.bevelRunCancel.Size = new System.Drawing.Size(483, 2);
            this.bevelRunCancel.TabIndex = 5;
            this.bevelRunCancel.TabStop = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.pictureBox1);
            this.groupPanel1.Controls.Add(this.lbDescription);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel1.HeaderText = "Description";
            this.groupPanel1.Location = new System.Drawing.Point(8, 3);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(489, 80);
            this.groupPanel1.TabIndex = 14;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(6, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lbDescription
            // 
            this.lbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDescription.BackColor = System.Drawing.Color.LightGray;
            this.lbDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDescription.Location = new System.Drawing.Point(60, 24);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(423, 48);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "This process affects only the chosen population of records.";
            // 
            // groupPanel3
            // 
            this.groupPanel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel3.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel3.HeaderText = "Options";
            this.groupPanel3.Location = new System.Drawing.Point(8, 3);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(489, 90);
            this.groupPanel3.TabIndex = 15;
            // 
            // populationSelector1
            // 
            this.populationSelector1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.populationSelector1.Location = new System.Drawing.Point(8, 89);
            this.populationSelector1.MinimumSize = new System.Drawing.Size(370, 108);
            this.populationSelector1.Name = "populationSelector1";
            this.populationSelector1.Population = MelveTor.Population.AllRecords;
            this.populationSelector1.Size = new System.Drawing.Size(489, 143);
            this.populationSelector1.TabIndex = 16;
            // 
            // gpProcess
            // 
            this.gpProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gpProcess.Controls.Add(this.linkViewStatusReport);
            this.gpProcess.Controls.Add(this.lbProcessDescription);
            this.gpProcess.Controls.Add(this.rbProofRun);
            this.gpProcess.Controls.Add(this.rbLiveRun);
            this.gpProcess.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gpProcess.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.gpProcess.HeaderText = "Process";
            this.gpProcess.Location = new System.Drawing.Point(8, 4);
            this.gpProcess.Name = "gpProcess";
            this.gpProcess.Size = new System.Drawing.Size(489, 109);
            this.gpProcess.TabIndex = 17;
            // 
            // linkViewStatusReport
            // 
            this.linkViewStatusReport.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkViewStatusReport.AutoSize = true;
            this.linkViewStatusReport.BackColor = System.Drawing.Color.LightGray;
            this.linkViewStatusReport.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.linkViewStatusReport.ForeColor = System.Drawing.Color.Blue;
            this.linkViewStatusReport.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkViewStatusReport.LinkColor = System.Drawing.Color.Green;
            this.linkViewStatusReport.Location = new System.Drawing.Point(218, 60);
            this.linkViewStatusReport.Name = "linkViewStatusReport";
            this.linkViewStatusReport.Size = new System.Drawing.Size(111, 13);
            this.linkViewStatusReport.TabIndex = 5;
            this.linkViewStatusReport.TabStop = true;
            this.linkViewStatusReport.Text = "View Status Report...";
            this.linkViewStatusReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkViewErrorReport_LinkClicked);
            // 
            // lbProcessDescription
            // 
            this.lbProcessDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbProcessDescription.BackColor = System.Drawing.Color.LightGray;
            this.lbProcessDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbProcessDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProcessDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbProcessDescription.Location = new System.Drawing.Point(6, 24);
            this.lbProcessDescription.Name = "lbProcessDescription";
            this.lbProcessDescription.Size = new System.Drawing.Size(477, 29);
            this.lbProcessDescription.TabIndex = 4;
            this.lbProcessDescription.Text = "It is recommended that you first process a PROOF RUN.  This will allow you to ver" +
                "ify the process runs correctly before committing changes.";
            // 
            // rbProofRun
            // 
            this.rbProofRun.AutoSize = true;
            this.rbProofRun.BackColor = System.Drawing.Color.Transparent;
            this.rbProofRun.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rbProofRun.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbProofRun.Location = new System.Drawing.Point(21, 58);
            this.rbProofRun.Name = "rbProofRun";
            this.rbProofRun.ReadOnly = false;
            this.rbProofRun.SelectedValue = null;
            this.rbProofRun.Size = new System.Drawing.Size(182, 17);
            this.rbProofRun.TabIndex = 0;
            this.rbProofRun.TabStop = true;
            this.rbProofRun.Text = "Proof run (Generate report only)";
            this.rbProofRun.UseVisualStyleBackColor = false;
            this.rbProofRun.Value = "Proof Run:";
            // 
            // rbLiveRun
            // 
            this.rbLiveRun.AutoSize = true;
            this.rbLiveRun.BackColor = System.Drawing.Color.Transparent;
            this.rbLiveRun.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rbLiveRun.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbLiveRun.Location = new System.Drawing.Point(21, 81);
            this.rbLiveRun.Name = "rbLiveRun";
            this.rbLiveRun.ReadOnly = false;
            this.rbLiveRun.SelectedValue = null;
            this.rbLiveRun.Size = new System.Drawing.Size(253, 17);
            this.rbLiveRun.TabIndex = 1;
            this.rbLiveRun.TabStop = true;
            this.rbLiveRun.Text = "Live run (Commit changes and generate report)";
            this.rbLiveRun.UseVisualStyleBackColor = false;
            this.rbLiveRun.Value = "Proof Run:";
            // 
            // bPanel1
            // 
            this.bPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel1.Controls.Add(this.bevelRunCancel);
            this.bPanel1.Controls.Add(this.gpProcess);
            this.bPanel1.Controls.Add(this.panelRunCancel);
            this.bPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bPanel1.Location = new System.Drawing.Point(0, 331);
            this.bPanel1.Name = "bPanel1";
            this.bPanel1.Size = new System.Drawing.Size(506, 159);
            this.bPanel1.TabIndex = 0;
            // 
            // bPanel2
            // 
            this.bPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel2.Controls.Add(this.groupPanel1);
            this.bPanel2.Controls.Add(this.populationSelector1);
            this.bPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bPanel2.Location = new System.Drawing.Point(0, 0);
            this.bPanel2.Name = "bPanel2";
            this.bPanel2.Size = new System.Drawing.Size(506, 235);
            this.bPanel2.TabIndex = 17;
            // 
            // bPanel3
            // 
            this.bPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel3.Controls.Add(this.groupPanel3);
            this.bPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel3.Location = new System.Drawing.Point(0, 235);
            this.bPanel3.Name = "bPanel3";
            this.bPanel3.Size = new System.Drawing.Size(506, 96);
            this.bPanel3.TabIndex = 18;
            // 
            // ProcessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 490);
            this.Controls.Add(this.bPanel3);
            this.Controls.Add(this.bPanel2);
            this.Controls.Add(this.bPanel1);
            this.Name = "ProcessForm";
            this.Text = "Run Process";
            this.panelRunCancel.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gpProcess.ResumeLayout(false);
            this.gpProcess.PerformLayout();
            this.bPanel1.ResumeLayout(false);
            this.bPanel2.ResumeLayout(false);
            this.bPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        //-------------------------------------------------------------------------
        #endregion
        #region === Fields =======================================================
        //-------------------------------------------------------------------------
        
		private System.ComponentModel.IContainer components;
        private BButton btnRun;
        private BButton btnCancel;
		private PictureBox pictureBox1;
		private BLabel lbDescription;
		/// <summary>
		/// Set by the public constructor; tableInfo is also what the population selector is
		/// initialized with.
		/// </summary>
		private MelveTor.Data.DatabaseConnectionInformation connectionInfo;
		private MelveTor.Data.TableInformation tableInfo;
		private BLinkLabel linkViewStatusReport;
		/// <summary>
		/// Protected so subclasses can read or change the run mode; Run takes SaveToDatabase from
		/// rbLiveRun.Checked.
		/// </summary>
		protected BRadioButton rbProofRun;
		protected BRadioButton rbLiveRun;
		protected GroupPanel groupPanel3;
		protected GroupPanel groupPanel1;
		protected Controls.Common.PopulationSelector populationSelector1;
		protected GroupPanel gpProcess;
		protected BPanel bPanel1;
        protected BPanel bPanel2;
        protected BPanel bPanel3;
        protected BPanel panelRunCancel;
		protected LanbeLia.Controls.BevelLine bevelRunCancel;
		protected BLabel lbProcessDescription;
        //-------------------------------------------------------------------------
        #endregion
    }
}
