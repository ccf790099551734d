using System;
using System.Data;
using System.Windows.Forms;

namespace LanbeLia.Dialogs.Common {
    public class UpdateLogViewer : LanbeLia.Dialog.Base.BRALANORForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateLogViewer));
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnUpdate = new LanbeLia.Controls.Common.BButton();
            this.bToolStrip1 = new LanbeLia.Controls.Common.BToolStrip();
            this.tspReloadList = new System.Windows.Forms.ToolStripButton();
            this.tspEditLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.lvUpdateLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.roVersionLabel = new LanbeLia.Controls.Common.BReadOnlyField();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.rbShowCurrent = new LanbeLia.Controls.Common.BRadioButton();
            this.rbShowAll = new LanbeLia.Controls.Common.BRadioButton();
            this.tbSearch = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.rtTotalEntries = new LanbeLia.Controls.Common.BReadOnlyField();
            this.tbDays = new LanbeLia.Controls.Common.BNumberBox();
            this.bToolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(655, 459);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(16, 449);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(712, 2);
            this.bevelLine1.TabIndex = 4;
            this.bevelLine1.TabStop = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnUpdate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnUpdate.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnUpdate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.ForeColor = System.Drawing.Color.Black;
            this.btnUpdate.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdate.Location = new System.Drawing.Point(574, 459);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.ReadOnly = false;
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // bToolStrip1
            // 
            this.bToolStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspReloadList,
            this.tspEditLog,
            this.toolStripSeparator1,
            this.tsbPrint});
            this.bToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.bToolStrip1.Name = "bToolStrip1";
            this.bToolStrip1.Size = new System.Drawing.Size(742, 25);
            this.bToolStrip1.TabIndex = 8;
            this.bToolStrip1.Text = "bToolStrip1";
            // 
            // tspReloadList
            // 
            this.tspReloadList.Image = ((System.Drawing.Image)(resources.GetObject("tspReloadList.Image")));
            this.tspReloadList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspReloadList.Name = "tspReloadList";
            this.tspReloadList.Size = new System.Drawing.Size(79, 22);
            this.tspReloadList.Text = "&Reload List";
            this.tspReloadList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tspEditLog
            // 
            this.tspEditLog.Image = global::LanbeLia.Resource.edit_16x16;
            this.tspEditLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspEditLog.Name = "tspEditLog";
            this.tspEditLog.Size = new System.Drawing.Size(103, 22);
            this.tspEditLog.Text = "&Edit Update Log";
            this.tspEditLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = global::LanbeLia.Resource.print_16x16;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(63, 22);
            this.tsbPrint.Text = "&Print All";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // lvUpdateLog
            // 
            this.lvUpdateLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvUpdateLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvUpdateLog.FullRowSelect = true;
            this.lvUpdateLog.Location = new System.Drawing.Point(0, 0);
            this.lvUpdateLog.Name = "lvUpdateLog";
            this.lvUpdateLog.Size = new System.Drawing.Size(359, 321);
            this.lvUpdateLog.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvUpdateLog.TabIndex = 0;
            this.lvUpdateLog.UseCompatibleStateImageBehavior = false;
            this.lvUpdateLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Tag = "";
            this.columnHeader1.Text = "Version Date";
            this.columnHeader1.Width = 125;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Details";
            this.columnHeader2.Width = 198;
            // 
            // roVersionLabel
            // 
            this.roVersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.roVersionLabel.AutoSize = true;
            this.roVersionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.roVersionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.roVersionLabel.ForeColor = System.Drawing.Color.Navy;
            this.roVersionLabel.Location = new System.Drawing.Point(13, 459);
            this.roVersionLabel.Name = "roVersionLabel";
            this.roVersionLabel.Size = new System.Drawing.Size(39, 13);
            this.roVersionLabel.TabIndex = 14;
            this.roVersionLabel.Text = "<n/a>";
            this.roVersionLabel.UseMnemonic = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(12, 107);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvUpdateLog);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(718, 321);
            this.splitContainer1.SplitterDistance = 359;
            this.splitContainer1.TabIndex = 3;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.webBrowser1);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.groupPanel1.ShowHeader = false;
            this.groupPanel1.Size = new System.Drawing.Size(355, 321);
            this.groupPanel1.TabIndex = 10;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(1, 1);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(353, 319);
            this.webBrowser1.TabIndex = 0;
            // 
            // rbShowCurrent
            // 
            this.rbShowCurrent.AutoSize = true;
            this.rbShowCurrent.BackColor = System.Drawing.Color.Transparent;
            this.rbShowCurrent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbShowCurrent.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbShowCurrent.Location = new System.Drawing.Point(14, 33);
            this.rbShowCurrent.Name = "rbShowCurrent";
            this.rbShowCurrent.ReadOnly = false;
            this.rbShowCurrent.SelectedValue = null;
            this.rbShowCurrent.Size = new System.Drawing.Size(305, 17);
            this.rbShowCurrent.TabIndex = 0;
            this.rbShowCurrent.TabStop = true;
            this.rbShowCurrent.Text = "Only show Update Entries newer than my Program Version";
            this.rbShowCurrent.UseVisualStyleBackColor = false;
            this.rbShowCurrent.Value = "Only show Update Entries newer than my Program Version";
            // 
            // rbShowAll
            // 
            this.rbShowAll.AutoSize = true;
            this.rbShowAll.BackColor = System.Drawing.Color.Transparent;
            this.rbShowAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbShowAll.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbShowAll.Location = new System.Drawing.Point(14, 56);
            this.rbShowAll.Name = "rbShowAll";
            this.rbShowAll.ReadOnly = false;
            this.rbShowAll.SelectedValue = null;
            this.rbShowAll.Size = new System.Drawing.Size(288, 17);
            this.rbShowAll.TabIndex = 1;
            this.rbShowAll.TabStop = true;
            this.rbShowAll.Text = "Show Update Entries for the following number of days:";
            this.rbShowAll.UseVisualStyleBackColor = false;
            this.rbShowAll.Value = "Only list update entries newer than my program version";
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tbSearch.AssociatedLabel = this.bLabel1;
            this.tbSearch.BackColor = System.Drawing.SystemColors.Window;
            this.tbSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSearch.ForeColor = System.Drawing.Color.Maroon;
            this.tbSearch.Location = new System.Drawing.Point(98, 80);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSearch.Size = new System.Drawing.Size(632, 21);
            this.tbSearch.TabIndex = 2;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbSearch;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 83);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(80, 13);
            this.bLabel1.TabIndex = 3;
            this.bLabel1.Text = "Search Entries:";
            // 
            // rtTotalEntries
            // 
            this.rtTotalEntries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rtTotalEntries.AutoSize = true;
            this.rtTotalEntries.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtTotalEntries.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtTotalEntries.ForeColor = System.Drawing.Color.Navy;
            this.rtTotalEntries.Location = new System.Drawing.Point(13, 431);
            this.rtTotalEntries.Name = "rtTotalEntries";
            this.rtTotalEntries.Size = new System.Drawing.Size(111, 13);
            this.rtTotalEntries.TabIndex = 15;
            this.rtTotalEntries.Text = "0 Total Entries found.";
            this.rtTotalEntries.UseMnemonic = false;
            // 
            // tbDays
            // 
            this.tbDays.BackColor = System.Drawing.SystemColors.Window;
            this.tbDays.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDays.ForeColor = System.Drawing.Color.Blue;
            this.tbDays.Location = new System.Drawing.Point(311, 55);
            this.tbDays.Maximum = 1000;
            this.tbDays.Minimum = 0;
            this.tbDays.Name = "tbDays";
            this.tbDays.Size = new System.Drawing.Size(46, 21);
            this.tbDays.TabIndex = 16;
            this.tbDays.Text = "0";
            this.tbDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbDays.Value = 0D;
            // 
            // UpdateLogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 489);
            this.Controls.Add(this.tbDays);
            this.Controls.Add(this.rtTotalEntries);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.rbShowAll);
            this.Controls.Add(this.rbShowCurrent);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.roVersionLabel);
            this.Controls.Add(this.bToolStrip1);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "UpdateLogViewer";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Latest Program Update Details";
            this.bToolStrip1.ResumeLayout(false);
            this.bToolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnUpdate;
        private LanbeLia.Controls.Common.BToolStrip bToolStrip1;
        private System.Windows.Forms.ToolStripButton tspReloadList;
        private System.Windows.Forms.ListView lvUpdateLog;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ToolStripButton tspEditLog;
        private LanbeLia.Controls.Common.BReadOnlyField roVersionLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private LanbeLia.Controls.Common.BRadioButton rbShowCurrent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private LanbeLia.Controls.Common.BRadioButton rbShowAll;
        private LanbeLia.Controls.Common.BTextBox tbSearch;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BReadOnlyField rtTotalEntries;
        private LanbeLia.Controls.Common.BNumberBox tbDays;

        private MelveTor.ApplicationType applicationType;
        private MelveTor.UpdateLog.UpdateLogWrapper _LogWrapper = null;
        public MelveTor.UpdateLog.UpdateLogWrapper LogWrapper { get { return _LogWrapper; } }
        private MelveTor.Tools.BRALANORBackgroundWorker _BackgroundWorker = null;
        public MelveTor.Tools.BRALANORBackgroundWorker BackgroundWorker {
            get {
                if (_BackgroundWorker == null) { _BackgroundWorker = new MelveTor.Tools.BRALANORBackgroundWorker(this); }
                return _BackgroundWorker;
            }
        }
        private DateTime _CurrentProgramVersionDate = DateTime.MinValue;
        public DateTime CurrentProgramVersionDate { get { return _CurrentProgramVersionDate; } }
        private bool _AutoDownloadLatestVersion = false;
        public bool AutoDownloadLatestVersion { get { return _AutoDownloadLatestVersion; } }
        #region private Fields
        private Control splitContainerLastFocusedControl = null;
        private bool resetBrowser = true;
        private System.Data.DataTable logTable = null;

        #endregion
        #region Constructors
        public UpdateLogViewer(MelveTor.ApplicationType applicationType, MelveTor.UpdateLog.UpdateLogWrapper logWrapper) : base(true) {
            InitializeComponent();
            if (logWrapper == null)
            {
                _LogWrapper = new MelveTor.UpdateLog.UpdateLogWrapper(LanbeLia.Settings.ApplicationGlobal.License, applicationType, LanbeLia.Settings.ApplicationGlobal.AdministrationSettings);
            }
            else
            {
                _LogWrapper = logWrapper;
            }
            _CurrentProgramVersionDate = Tools.MiscTools.GetApplicationVersion();
            this.applicationType = applicationType;
            tspReloadList.Click += new EventHandler(tspReloadList_Click);
            tspEditLog.Click += new EventHandler(tspEditLog_Click);
            lvUpdateLog.DoubleClick += new EventHandler(lvUpdateLog_DoubleClick);
            lvUpdateLog.KeyDown += new KeyEventHandler(lvUpdateLog_KeyDown);
            lvUpdateLog.SelectedIndexChanged += new EventHandler(lvUpdateLog_SelectedIndexChanged);
            webBrowser1.TabStop = false;
            webBrowser1.GotFocus += new EventHandler(webBrowser1_GotFocus);
            splitContainer1.TabStop = false;
            splitContainer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_MouseDown);
            splitContainer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_MouseUp);
            tbDays.Value = 30;
            UserInterface.ControlTools.AddObjectLink(tbDays, "Enabled", "Checked", rbShowAll);

            if (Settings.ApplicationGlobal.AdministrationSettings != null && Settings.ApplicationGlobal.AdministrationSettings.DisableProgramUpdates)
            {
                this.btnUpdate.Visible = false;
                this.btnUpdate.Enabled = false;
            }
        }
        
        public UpdateLogViewer(MelveTor.ApplicationType applicationType)
            : this(applicationType, null) {
        }
        #endregion
        #region Event Handling
        private void splitContainer1_MouseUp(object sender, MouseEventArgs e)
        {
            if (UserInterface.ControlTools.DesignMode()) { return; }
            if (splitContainerLastFocusedControl == null) { return; }
            splitContainerLastFocusedControl.Focus();
            splitContainerLastFocusedControl = null;
        }
        private void splitContainer1_MouseDown(object sender, MouseEventArgs e)
        {
            if (UserInterface.ControlTools.DesignMode()) { return; }
            splitContainerLastFocusedControl = UserInterface.ControlManager.GetFocusedControl();
        }

        private void webBrowser1_GotFocus(object sender, EventArgs e) {
            resetBrowser = true;
        }

        private void lvUpdateLog_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateDescriptionText();
        }

        private void tspReloadList_Click(object sender, EventArgs e) {
            ReloadList();
        }

        private void tspEditLog_Click(object sender, EventArgs e) {
            using (UpdateLogEditor dialog = new UpdateLogEditor(applicationType)) {
                dialog.ShowDialog();
            }
            ReloadList();
        }

        private void ReloadList()
        {
            DateTime loadVersionDate = this.CurrentProgramVersionDate;
            if (this.rbShowAll.Checked)
            {
                loadVersionDate = DateTime.Now.AddDays(this.tbDays.Value * -1);
            }
            this.tbSearch.Enabled = false;
            this.LogWrapper.GetUpdateLogDataTableAsync(GetApplicationUpdateLogCompletedEventHandler, loadVersionDate);
        }
        public void GetApplicationUpdateLogCompletedEventHandler(object sender, MelveTor.com.calledor.log.GetApplicationUpdateLogCompletedEventArgs e) {
            try {
                if (this.LogWrapper != null && !this.LogWrapper.HasValidInternetConnection)
                {
                    UserInterface.BalloonTip bTip = UserInterface.BalloonTip.GetBallonTip();
                    bTip.Format(this.btnUpdate, UserInterface.BalloonTipType.MessageBalloon, "Internet Connection", "Unable to estalish a valid internet connection", UserInterface.BalloonAlignment.BottomRight, UserInterface.BalloonTipIcon.Error);
                    bTip.Show();
                }
                LoadGrid(e.Result);
                this.tbSearch.Enabled = true;
            } catch { }
        }
        private void lvUpdateLog_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                ViewItem();
            }
        }

        private void lvUpdateLog_DoubleClick(object sender, EventArgs e) {
            ViewItem();
        }

        public string StripHTML(string text) {
            //if we are parsing a version of summary text -- we can return the summary text here
            if (text.Contains("<summaryText>"))
            {
                string summaryText = string.Empty;
                try {
                    int startingIndex = text.IndexOf("<summaryText>");
                    if (startingIndex >= 0)
                    {
                        startingIndex = startingIndex + "<summaryText>".Length;
                    }
                    int endingIndex = text.IndexOf("</summaryText>");
                    if (startingIndex >= 0 && endingIndex >= 0 && endingIndex > startingIndex)
                    {
                        summaryText = text.Substring(startingIndex, (endingIndex - startingIndex));
                    }
                } catch { summaryText = string.Empty; }
                if (!string.IsNullOrEmpty(summaryText)) { return summaryText; }
            }
            text = text.Replace("\n", " ");
            text = text.Replace("&nbsp;", " ");
            return System.Text.RegularExpressions.Regex.Replace(text, "<(.|\\n)*?>", string.Empty);

        }
        private void UpdateDescriptionText()
        {
            System.Data.DataRow selectedDataRow = null;
            if (lvUpdateLog.SelectedItems.Count == 1) {
                selectedDataRow = lvUpdateLog.SelectedItems[0].Tag as System.Data.DataRow;
            }
            #region Create HTML Text
            string textBuilder = "";
            if (selectedDataRow == null)
            {
                MelveTor.Tools.HTMLTools.TableBuilder tb = new MelveTor.Tools.HTMLTools.TableBuilder();
                tb.AddRow(new string[] { "" });
                textBuilder = tb.ToString();
            }
            else
            {
                textBuilder = UpdateLogDetailView.GetHTMLText(selectedDataRow, this.tbSearch.Text);
            }
            #endregion
            #region Display HTML Text
            if (resetBrowser) {
                resetBrowser = false;
                webBrowser1.Navigate("about:blank");
                HtmlDocument doc = webBrowser1.Document;
                doc.Write(string.Empty);
                webBrowser1.DocumentText = textBuilder;
            }
            else
            {
                if ((this.webBrowser1.Document != null))
                {
                    this.webBrowser1.Document.OpenNew(true);
                    this.webBrowser1.Document.Write(textBuilder);

                } else
                {
                    this.webBrowser1.DocumentText = textBuilder;
                }
            }
            #endregion
        }

        public void LoadGrid(System.Data.DataTable updateLogTable) {
            this.logTable = updateLogTable;
            lvUpdateLog.Items.Clear();
            lvUpdateLog.Groups.Clear();
            lvUpdateLog.Sorting = SortOrder.None;
            if (updateLogTable == null || updateLogTable.Rows.Count < 1 || GetVersionDateLabel().Equals("You are running the latest version of the program.") && this.rbShowCurrent.Checked) {
                return;
            }
            UpdateEntryList();
        }

        private void UpdateEntryList() {
            if (logTable == null) { return; }
            lvUpdateLog.BeginUpdate();
            lvUpdateLog.Items.Clear();
            #region Create Items
            string lastPriority = string.Empty;
            short lastPriorityNumber = -1;
            short versionPriority = 0;
            DataView versionDataView = logTable.DefaultView;
            ListViewGroup lastGroup = null;
            versionDataView.Sort = "priority ASC, versionDate DESC";
            string filterText = string.Empty;
            MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL);
            if (this.tbSearch.Enabled && !string.IsNullOrEmpty(this.tbSearch.Text) && this.tbSearch.Text.Trim().Length > 0)
            {
                filterText = "details LIKE " + provider.DelimitValue("%"+tbSearch.Text+"%");
            }
            versionDataView.RowFilter = filterText;
            foreach (DataRowView item in versionDataView) {
                versionPriority = MelveTor.Tools.DataTools.ToType<Int16>(item["priority"]);
                lastPriority = MelveTor.UpdateLogPriorityStrings.Values[versionPriority];
                ListViewItem li = new ListViewItem(new string[] {
                MelveTor.Tools.DataTools.ToType<DateTime>(item["versionDate"]).ToString("MM/dd/yyyy") + "  " + MelveTor.Tools.DataTools.ToType<DateTime>(item["versionDate"]).ToShortTimeString(),
                StripHTML(MelveTor.Tools.DataTools.ToType<string>(item["details"]))
            });
                if (versionPriority != lastPriorityNumber) {
                    lastPriorityNumber = versionPriority;
                    lastGroup = new ListViewGroup(lastPriority);
                    lvUpdateLog.Groups.Add(lastGroup);
                }
                li.Tag = item.Row;
                li.Group = lastGroup;
                lvUpdateLog.Items.Add(li);
            }
            lvUpdateLog.EndUpdate();
            versionDataView.Sort = string.Empty;
            int totalItems = versionDataView.Count;
            if (totalItems == 1)
            {
                this.rtTotalEntries.Text = string.Format("{0} Entry found.", totalItems.ToString("n0"));
            } else
            {
                this.rtTotalEntries.Text = string.Format("{0} Total Entries found.", totalItems.ToString("n0"));
            }
            UpdateDescriptionText();
            #endregion
        }

        private void ViewItem() {
            if (lvUpdateLog.SelectedItems.Count == 1) {
                using (UpdateLogDetailView dialog = new UpdateLogDetailView((lvUpdateLog.SelectedItems[0].Tag as System.Data.DataRow), this.tbSearch.Text)) {
                    dialog.ShowDialog();
                }
            }
        }

        private string GetVersionDateLabel() {

            //check to see if our file is newer.
            string programFileDateString = CurrentProgramVersionDate.ToShortDateString() + " " + CurrentProgramVersionDate.ToShortTimeString();
            DateTime latestWebFileVersionDateTime = this.LogWrapper.GetLatestWebUpdateDateTimeInformation(LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.WebUpdateFilename);

            string webFileVersion = "";
            string programFileVersion = "";

            GetWebAndLocalFileVersions(out programFileVersion, out webFileVersion);
            if (!string.IsNullOrEmpty(programFileVersion) && !string.IsNullOrEmpty(webFileVersion))
            {
                return CompareWebAndLocalFileVersions(programFileVersion, webFileVersion, latestWebFileVersionDateTime);
            }
            // use the the file date time to compare with the version date time
            string webFileDateString = "Unknown";
            if (latestWebFileVersionDateTime != DateTime.MinValue)
            {
                webFileDateString = latestWebFileVersionDateTime.ToShortDateString() + " " + latestWebFileVersionDateTime.ToShortTimeString();
            }
            if (latestWebFileVersionDateTime != DateTime.MinValue)
            {
                if ((latestWebFileVersionDateTime - CurrentProgramVersionDate).TotalMinutes <= 30d)
                {
                    return "You are running the latest version of the program.";
                }
            }
            return string.Format("Your Program Version: {0},  Latest Web Version: {1}", programFileDateString, webFileDateString);
        }

        private string CompareWebAndLocalFileVersions(string programFileVersion, string webFileVersion, DateTime latestWebVersionDateTime)
        {
            //split the values
            bool programFileIsOld = false;
            string[] programBreakdown = programFileVersion.Trim().Split('.');
            string[] webVersionBreakdown = webFileVersion.Trim().Split('.');
            for (int i = 0; i < programBreakdown.Length; i++)
            {
                if (i >= webVersionBreakdown.Length)
                {
                    break;
                }
                int programAppValue = MelveTor.Tools.DataTools.ToType<int>(programBreakdown[i]);
                int webAppValue = MelveTor.Tools.DataTools.ToType<int>(webVersionBreakdown[i]);
                if (programAppValue > webAppValue)
                {
                    break;
                }
                else if (programAppValue != webAppValue)
                {
                    programFileIsOld = true;
                    break;
                }
            }
            if (programFileIsOld)
            {
                string webFileDateString = "";
                if (latestWebVersionDateTime != DateTime.MinValue)
                {
                    webFileDateString = latestWebVersionDateTime.ToShortDateString() + " " + latestWebVersionDateTime.ToShortTimeString();
                }
                return string.Format("Your Program Version: {0},  Latest Web Version: {1}  {2}", programFileVersion, webFileVersion, webFileDateString);
            } 
            return "You are running the latest version of the program.";
        }

        private void GetWebAndLocalFileVersions(out string programFileVersion, out string webFileVersion)
        {
            programFileVersion = webFileVersion = "";
            try
            {
                webFileVersion = this.LogWrapper.GetWebUpdateFileVersion(LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.WebUpdateFilename);
                System.Version programFileVersionObject = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                if (programFileVersionObject != null) 
                {
                    programFileVersion = programFileVersionObject.ToString();
                }
            }
            catch
            {
            }
        }

        #endregion
        #region Override Methods
        /// <summary>
        /// Occurs when commit control data occurs.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        /// <param name="control">The control.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected internal override void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e) {
            base.OnCommitControlData(previousValue, control, e);
            if (control.Equals(this.tbSearch))
            {
                if (this.tbSearch.Text != MelveTor.Tools.DataTools.ToType<string>(previousValue))
                {
                    this.UpdateEntryList();
                }
            }
            else if (control.Equals(this.tbDays))
            {
                this.ReloadList();
            }
        }

        /// <summary>
        /// Gets the last control.
        /// </summary>
        /// <returns></returns>
        public override Control GetLastControl() {
            return btnClose;
        }
        /// <summary>
        ///  Occurs when the form is shown
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            tspEditLog.Visible = false;
            System.Windows.Forms.Application.DoEvents();
            rbShowCurrent.Checked = true;
            this.tbSearch.Enabled = false;
            LogWrapper.GetUpdateLogDataTableAsync(GetApplicationUpdateLogCompletedEventHandler, CurrentProgramVersionDate);

            this.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CheckForInternalBSASQLConnection_DoWork);
            this.BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            this.BackgroundWorker.RunWorkerAsync();
            rbShowCurrent.CheckedChanged += (o, arg) =>
            {
                ReloadList();
            };
            rbShowAll.CheckedChanged += (o, arg) =>
            {
                ReloadList();
            };

        }
        /// <summary>
        /// Handles the DoWork event of the background worker.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void CheckForInternalBSASQLConnection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool foundInternalConnection = false;
            if (LanbeLia.Settings.ApplicationGlobal.License != null && LanbeLia.Settings.ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.InternalUse)
            {
                using (System.Data.SqlClient.SqlConnection internalConnect = new System.Data.SqlClient.SqlConnection("uid=updateLogWebService;pwd=<password>;server=updatelog-server.example;database=UpdateLog;Pooling=true;Connection Lifetime=30;Max Pool Size=100;Min Pool Size=5;Connection Timeout=20;")) {
                    try 
                    {
                        internalConnect.Open();
                        foundInternalConnection = true;
                    }catch( System.Exception )
                    {
                    }
                }
            }
            e.Result = new object[] { foundInternalConnection, GetVersionDateLabel()}; 
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the background worker.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null) { return; }
            object[] resultArray = (object[])e.Result;
            if (resultArray == null || resultArray.Length != 2) { return; }
            this.tspEditLog.Visible = MelveTor.Tools.DataTools.ToType<bool>(resultArray[0]);
            this.roVersionLabel.Text = MelveTor.Tools.StringTools.GetString(resultArray[1]);
        }
        #endregion

        private void btnUpdate_Click(object sender, EventArgs e) {
            DialogResult result = UserInterface.BMessageBox.Show("Are you sure you wish to download and install the latest version of " + Settings.ApplicationGlobal.ApplicationConstants.ApplicationName + "?", "Download Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes) { return; }
            this._AutoDownloadLatestVersion = true;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void tsbPrint_Click(object sender, EventArgs e) {
            System.Text.StringBuilder printAllText = new System.Text.StringBuilder();
            foreach (ListViewGroup item1 in lvUpdateLog.Groups) {
                foreach (ListViewItem item in item1.Items) {
                    if (item.Tag != null && item.Tag is System.Data.DataRow) {
                        System.Data.DataRow selectedRow = (item.Tag as System.Data.DataRow);
                        string printText = (UpdateLogDetailView.GetHTMLText(selectedRow));
                        if (printAllText.Length > 0) {
                            printAllText.Append("<br><br>");
                        }
                        printAllText.Append(printText);
                    }
                }
            }
            using (UpdateLogDetailViewAll dialog = new UpdateLogDetailViewAll(printAllText.ToString())) {
                dialog.ShowDialog();
            }
        }

    }
}
