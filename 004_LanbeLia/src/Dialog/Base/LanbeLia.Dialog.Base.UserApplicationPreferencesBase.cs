/*
 * A preferences dialog that links checkboxes, a number box and two date boxes to the current
 * user's application settings, inheriting load and save behaviour from PersistentForm. The
 * constructor builds the controls, wires two CheckedChanged handlers and, outside the designer,
 * syncs the settings' MarkingId with the user's, installs an audit-row filter and shows or hides
 * options by application type. SetupBinding links each control to a named setting, narrows the
 * mark number range and sets the initial enabled state. UpdateApprovalEmailControls is shared by
 * SetupBinding and both handlers. On save, the dates are validated first, and afterwards the mark
 * number is written to the database.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using MelveTor;
using MelveTor.Data;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using LanbeLia.Settings;
using MelveTor.ProgramLinking;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.Reporting;

namespace LanbeLia.Dialog.Base {
	/// <summary>
	/// Base form for editing the current user's application preferences.
	/// </summary>
	public class UserApplicationPreferencesBase : PersistentForm 
    {
		#region DataMembers
        /// <summary>
        /// Released in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected LanbeLia.Controls.GroupPanel groupPanel1;
        protected LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        protected LanbeLia.Controls.Common.BLabel lMarkNumber;
        protected LanbeLia.Controls.Common.BCheckBox cbExtraReportOptionPrompt;
        protected LanbeLia.Controls.Common.BCheckBox cbImpliedDecimal;
        protected LanbeLia.Controls.Common.BCheckBox cbZoomReportToFit;
        /// <summary>
        /// Its designer range is 1 to 1000, but SetupBinding narrows it to 1 to 14.
        /// </summary>
        protected LanbeLia.Controls.Common.BNumberBox nbMarkNumber;
        protected LanbeLia.Controls.Common.BCheckBox ckShowMultipleGLResults;
        protected LanbeLia.Controls.Common.BCheckBox ckDoNotClearText;
        protected LanbeLia.Controls.Common.BCheckBox ckSupressPageNumberAndUserNameInReports;
        protected LanbeLia.Controls.Common.BCheckBox ckShowGLDescriptionToolTips;
        protected LanbeLia.Controls.Common.BCheckBox ckPlayAlertOnInvalidGL;
        protected LanbeLia.Controls.Common.BCheckBox ckPrintAdvancedQueryOnReports;
        protected LanbeLia.Controls.Common.BCheckBox ckSendApprovalEmailsToBackupUser;
        protected LanbeLia.Controls.Common.BCheckBox ckDefaultAttachmentShowToPublicSetting;
        /// <summary>
        /// Its Checked state decides whether OnPreObjectSave validates the two dates.
        /// </summary>
        protected LanbeLia.Controls.Common.BCheckBox ckUseEffectiveDateRange;
        protected LanbeLia.Controls.Common.BLabel lblThrough;
        protected LanbeLia.Controls.Common.BLabel lblFrom;
        protected LanbeLia.Controls.Common.BDateTextBoxWithLookup tbStartDate;
        protected LanbeLia.Controls.Common.BDateTextBoxWithLookup tbEndDate;
		#endregion

        #region C'tor
        public UserApplicationPreferencesBase()
            : base(true, ApplicationGlobal.UserApplicationSettings)
        {
            InitializeComponent();

            // Handlers are attached after InitializeComponent because the checkboxes do not exist
            // before it runs; they are attached ahead of the design-mode return, so they also
            // exist in the designer.
            this.ckUseEffectiveDateRange.CheckedChanged += new System.EventHandler(this.ckUseEffectiveDateRange_CheckedChanged);
            this.ckSendApprovalEmailsToBackupUser.CheckedChanged += new System.EventHandler(this.ckSendApprovalEmailsToBackupUser_CheckedChanged);

            // If we're in designmode exit & don't run the rest of this...
            if (ControlTools.DesignMode()) return;

            // Some users were never given marking information, so take the time to correct that
            // if it hasn't already been done.
            if (ApplicationGlobal.UserApplicationSettings.MarkingId != ApplicationGlobal.User.MarkingId)
            {
                // The settings object takes the user's marking id, so the dialog shows it. If the
                // save below throws, the exception is swallowed and the in-memory value stays
                // changed.
                ApplicationGlobal.UserApplicationSettings.MarkingId = ApplicationGlobal.User.MarkingId;
                //Save this setting 
                try
                {
                    BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
                }
                catch (Exception)
                {
                    // We don't care if this fails, just don't let it crash the preference dlg
                }
            }

            // Intercept and filter the audit data if we're auditing...
            PersistentManager.FilterAuditRecordsBeforeDisplay = new AuditDataFilterDelegate(FilterAuditRecordBeforeDisplay);

            // Finally, turn on the extra report report options on specific modules
            if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.HourlyHigherReview ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.LaborPerformanceRating ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.PerformanceCalibration ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CSOD ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.BudgetBuilder ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.BudgetSummary ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CSODConsole ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.MaintenanceWorkBudget ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.EventBudgetPlanning ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.EventManagement)
            {
                // The designer starts this checkbox hidden, so for any application type not listed
                // it stays invisible.
                ckSupressPageNumberAndUserNameInReports.Visible = true;
            }

            // Because && binds tighter than ||, this reads as (HourlyHigherReview is not a
            // supported linked application and the current type is not HourlyHigherReview) or the
            // type is one of the listed ones. For example, BudgetBuilder hides the option even
            // when the link is supported.
            if (!ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.HourlyHigherReview) &&
                ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.HourlyHigherReview ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.FERSA ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CapitalPlanning ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.PositionControl ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CompensationSimulation ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.BudgetBuilder ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CSODIncentiveCompensation ||
                ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CSODSabbaticalPersonaImport
            )
            {
                ckShowMultipleGLResults.Visible = false;
            }



        }
        #endregion

        #region Event Handlers

        //This routine removes the audit records that do not belong to the current user.
        void FilterAuditRecordBeforeDisplay(DataTable auditRecords)
        {
            // Rows are walked from the last index down, so RemoveAt never shifts a row not yet
            // visited. With rows 0, 1 and 2, removing 2 and then 1 leaves row 0 where it is. An
            // empty table skips the loop.
            int count = auditRecords.Rows.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                // Usernames are compared with invariant culture and case ignored, so "Admin" and
                // "admin" count as the same user.
                if (!auditRecords.Rows[i]["userName"].ToString().Equals(ApplicationGlobal.User.Username,
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    auditRecords.Rows.RemoveAt(i);
                }
            }
        } //FilterAuditRecordBeforeDisplay

        public override void SetupBinding()
        {
            // The base binding runs before the links are added.
            base.SetupBinding();

            // Each string names the setting its control is tied to. These do not always echo the
            // control name: ckDoNotClearText is tied to UseAlternateMultiLineEditing.
            AddObjectLink(this.ckDefaultAttachmentShowToPublicSetting, "DefaultAttachmentShowToPublicSetting");
            AddObjectLink(this.ckSendApprovalEmailsToBackupUser, "SendApprovalEmailsToBackupUser");
            AddObjectLink(this.ckPlayAlertOnInvalidGL, "PlayInvalidGLAlertSound");
            AddObjectLink(this.ckShowGLDescriptionToolTips, "ShowGLDescriptionToolTips");
            AddObjectLink(this.cbExtraReportOptionPrompt, "DisplayExtraReportOptionsPrompt");
            AddObjectLink(this.nbMarkNumber, "MarkingId");
            AddObjectLink(this.cbImpliedDecimal, "UseImpliedDecimal");
            AddObjectLink(this.cbZoomReportToFit, "ZoomReportToFit");
            AddObjectLink(this.ckDoNotClearText, "UseAlternateMultiLineEditing");
            AddObjectLink(this.ckSupressPageNumberAndUserNameInReports, "SupressPageNumberAndUserNameInReports");
            AddObjectLink(this.ckPrintAdvancedQueryOnReports, "PrintAdvancedQueryOnReports");
            AddObjectLink(this.ckUseEffectiveDateRange, "UseEffectiveDateRangeForApprovalEmails");
            AddObjectLink(this.tbStartDate, "StartDateForUsingApprovalEmails");
            AddObjectLink(this.tbEndDate, "EndDateForUsingApprovalEmails");

            // set mark number boundaries
            nbMarkNumber.Minimum = 1;
            // This replaces the designer's maximum of 1000, so only values 1 to 14 are accepted
            // from here on.
            nbMarkNumber.Maximum = 14;

            AddObjectLink(this.ckShowMultipleGLResults, "ShowMultipleGLResultsWithProjects");

            // This aligns the date controls' enabled state with the checkboxes once binding is set
            // up, without waiting for a CheckedChanged event.
            UpdateApprovalEmailControls();
        } //SetupBinding

        /// <summary>
        /// Returning false stops the save.
        /// </summary>
        public override bool OnPreObjectSave()
        {
            //First, ensure that the dates are valid...
            if (this.ckUseEffectiveDateRange.Checked && !ValidationTools.ValidateDates(this.tbStartDate, this.tbEndDate))
            {
                // Validation keys off ckUseEffectiveDateRange alone. If that box is still checked
                // while disabled because the backup-user box is cleared, the dates are still
                // validated.
                return false;
            }

            // The base check runs only after the dates pass.
            return base.OnPreObjectSave();
        } //OnPreObjectSave

        public override void OnObjectSaved()
        {
            // After the base save completes, the number box value is converted to an int and
            // written through the admin connection.
            base.OnObjectSaved();

            //Update the markingID in the DB
            ApplicationGlobal.User.UpdateMarkingId(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, Convert.ToInt32(nbMarkNumber.Value));

            return;
        } //OnObjectSaved

        /// <summary>
        /// This handler and the one below share one routine, so the state is recomputed from both
        /// checkboxes whichever one changed.
        /// </summary>
        private void ckSendApprovalEmailsToBackupUser_CheckedChanged(object sender, EventArgs e)
        {
            UpdateApprovalEmailControls();
        } //ckSendApprovalEmailsToBackupUser_CheckedChanged

        private void ckUseEffectiveDateRange_CheckedChanged(object sender, EventArgs e)
        {
            UpdateApprovalEmailControls();
        } //ckUseEffectiveDateRange_CheckedChanged

		private void groupPanel1_Paint(object sender, PaintEventArgs e)
		{
		}
        #endregion

        #region BaseForm methods

        /// <summary>
        /// This sets only Enabled, never Visible. With the backup-user box cleared, the range
        /// checkbox, labels and date boxes are all disabled. With it checked, the range checkbox is
        /// enabled, and the labels and dates follow the range checkbox's Checked value.
        /// </summary>
        private void UpdateApprovalEmailControls()
        {
            //First, we update the two date controls based on if the ckSendApprovalEmails checkbutton is selected and the ckUseEffectiveDateRange is selected
            if (this.ckSendApprovalEmailsToBackupUser.Checked)
            {
                // This enables the range checkbox without changing its Checked value.
                this.ckUseEffectiveDateRange.Enabled = true;
                
                //So if this is enabled, that means the two date lookups should be enabled only if the ckUseEffectiveRange control is checked
                if (this.ckUseEffectiveDateRange.Checked)
                {
                    this.lblFrom.Enabled = true;
                    this.lblThrough.Enabled = true;

                    this.tbStartDate.Enabled = true;
                    this.tbEndDate.Enabled = true;
                }
                else
                {
                    this.lblFrom.Enabled = false;
                    this.lblThrough.Enabled = false;

                    this.tbStartDate.Enabled = false;
                    this.tbEndDate.Enabled = false;
                }
                
            }
            else
            {
                this.lblFrom.Enabled = false;
                this.lblThrough.Enabled = false;

                this.tbStartDate.Enabled = false;
                this.tbEndDate.Enabled = false;
                // The range checkbox is disabled but keeps its Checked value.
                this.ckUseEffectiveDateRange.Enabled = false;
            }
        } //UpdateApprovalEmailControls

        #endregion

        #region Designer

        #region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null) 				{
					components.Dispose();
				}
			}
			// The base class releases its own resources after this form's.
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This builds and lays out the controls. Several options, including the date controls and
        /// the approval-email checkboxes, start with Visible set to false, and only
        /// ckSupressPageNumberAndUserNameInReports is made visible by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.lblThrough = new LanbeLia.Controls.Common.BLabel();
            this.lblFrom = new LanbeLia.Controls.Common.BLabel();
            this.tbStartDate = new LanbeLia.Controls.Common.BDateTextBoxWithLookup();
            this.tbEndDate = new LanbeLia.Controls.Common.BDateTextBoxWithLookup();
            this.ckDefaultAttachmentShowToPublicSetting = new LanbeLia.Controls.Common.BCheckBox();
            this.ckUseEffectiveDateRange = new LanbeLia.Controls.Common.BCheckBox();
            this.ckSendApprovalEmailsToBackupUser = new LanbeLia.Controls.Common.BCheckBox();
            this.ckPrintAdvancedQueryOnReports = new LanbeLia.Controls.Common.BCheckBox();
            this.ckPlayAlertOnInvalidGL = new LanbeLia.Controls.Common.BCheckBox();
            this.ckShowGLDescriptionToolTips = new LanbeLia.Controls.Common.BCheckBox();
            this.ckSupressPageNumberAndUserNameInReports = new LanbeLia.Controls.Common.BCheckBox();
            this.ckDoNotClearText = new LanbeLia.Controls.Common.BCheckBox();
            this.ckShowMultipleGLResults = new LanbeLia.Controls.Common.BCheckBox();
            this.lMarkNumber = new LanbeLia.Controls.Common.BLabel();
            this.cbExtraReportOptionPrompt = new LanbeLia.Controls.Common.BCheckBox();
            this.cbImpliedDecimal = new LanbeLia.Controls.Common.BCheckBox();
            this.cbZoomReportToFit = new LanbeLia.Controls.Common.BCheckBox();
            this.nbMarkNumber = new LanbeLia.Controls.Common.BNumberBox();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 232);
            this.panelSaveCancel.Size = new System.Drawing.Size(602, 49);
            this.panelSaveCancel.TabIndex = 1;
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(104, 75);
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.AutoSize = true;
            this.groupPanel1.Controls.Add(this.lblThrough);
            this.groupPanel1.Controls.Add(this.lblFrom);
            this.groupPanel1.Controls.Add(this.tbStartDate);
            this.groupPanel1.Controls.Add(this.tbEndDate);
            this.groupPanel1.Controls.Add(this.ckDefaultAttachmentShowToPublicSetting);
            this.groupPanel1.Controls.Add(this.ckUseEffectiveDateRange);
            this.groupPanel1.Controls.Add(this.ckSendApprovalEmailsToBackupUser);
            this.groupPanel1.Controls.Add(this.ckPrintAdvancedQueryOnReports);
            this.groupPanel1.Controls.Add(this.ckPlayAlertOnInvalidGL);
            this.groupPanel1.Controls.Add(this.ckShowGLDescriptionToolTips);
            this.groupPanel1.Controls.Add(this.ckSupressPageNumberAndUserNameInReports);
            this.groupPanel1.Controls.Add(this.ckDoNotClearText);
            this.groupPanel1.Controls.Add(this.ckShowMultipleGLResults);
            this.groupPanel1.Controls.Add(this.lMarkNumber);
            this.groupPanel1.Controls.Add(this.cbExtraReportOptionPrompt);
            this.groupPanel1.Controls.Add(this.cbImpliedDecimal);
            this.groupPanel1.Controls.Add(this.cbZoomReportToFit);
            this.groupPanel1.Controls.Add(this.nbMarkNumber);
            this.groupPanel1.Controls.Add(this.bTableLayoutPanel1);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "General User Preferences";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(621, 215);
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupPanel1_Paint);
            // 
            // lblThrough
            // 
            this.lblThrough.AutoSize = true;
            this.lblThrough.BackColor = System.Drawing.Color.LightGray;
            this.lblThrough.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblThrough.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThrough.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblThrough.Location = new System.Drawing.Point(205, 185);
            this.lblThrough.Name = "lblThrough";
            this.lblThrough.Size = new System.Drawing.Size(51, 13);
            this.lblThrough.TabIndex = 14;
            this.lblThrough.Text = "Through:";
            this.lblThrough.Visible = false;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.BackColor = System.Drawing.Color.LightGray;
            this.lblFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFrom.Location = new System.Drawing.Point(49, 185);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(35, 13);
            this.lblFrom.TabIndex = 14;
            this.lblFrom.Text = "From:";
            this.lblFrom.Visible = false;
            // 
            // tbStartDate
            // 
            this.tbStartDate.AssociatedLabel = null;
            this.tbStartDate.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbStartDate.DateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.tbStartDate.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbStartDate.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.tbStartDate.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.tbStartDate.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbStartDate.DateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.tbStartDate.DateLookupButton.Name = "bDateLookupButton";
            this.tbStartDate.DateLookupButton.ReadOnly = false;
            this.tbStartDate.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.tbStartDate.DateLookupButton.TabIndex = 1;
            this.tbStartDate.DateLookupButton.TabStop = false;
            this.tbStartDate.DateLookupButton.UseVisualStyleBackColor = false;
            this.tbStartDate.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.tbStartDate.DateTextbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbStartDate.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.tbStartDate.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.tbStartDate.DateTextbox.Mask = "##/##/####";
            this.tbStartDate.DateTextbox.Name = "bDateTextBox";
            this.tbStartDate.DateTextbox.PromptChar = ' ';
            this.tbStartDate.DateTextbox.Size = new System.Drawing.Size(72, 21);
            this.tbStartDate.DateTextbox.SkipLiterals = false;
            this.tbStartDate.DateTextbox.TabIndex = 0;
            this.tbStartDate.DateTime = null;
            this.tbStartDate.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.tbStartDate.Location = new System.Drawing.Point(90, 180);
            this.tbStartDate.Name = "tbStartDate";
            this.tbStartDate.ReadOnly = false;
            this.tbStartDate.Size = new System.Drawing.Size(102, 21);
            this.tbStartDate.TabIndex = 13;
            this.tbStartDate.Visible = false;
            // 
            // tbEndDate
            // 
            this.tbEndDate.AssociatedLabel = null;
            this.tbEndDate.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbEndDate.DateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.tbEndDate.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEndDate.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.tbEndDate.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.tbEndDate.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbEndDate.DateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.tbEndDate.DateLookupButton.Name = "bDateLookupButton";
            this.tbEndDate.DateLookupButton.ReadOnly = false;
            this.tbEndDate.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.tbEndDate.DateLookupButton.TabIndex = 1;
            this.tbEndDate.DateLookupButton.TabStop = false;
            this.tbEndDate.DateLookupButton.UseVisualStyleBackColor = false;
            this.tbEndDate.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.tbEndDate.DateTextbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEndDate.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.tbEndDate.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.tbEndDate.DateTextbox.Mask = "##/##/####";
            this.tbEndDate.DateTextbox.Name = "bDateTextBox";
            this.tbEndDate.DateTextbox.PromptChar = ' ';
            this.tbEndDate.DateTextbox.Size = new System.Drawing.Size(72, 21);
            this.tbEndDate.DateTextbox.SkipLiterals = false;
            this.tbEndDate.DateTextbox.TabIndex = 0;
            this.tbEndDate.DateTime = null;
            this.tbEndDate.Location = new System.Drawing.Point(262, 180);
            this.tbEndDate.Name = "tbEndDate";
            this.tbEndDate.ReadOnly = false;
            this.tbEndDate.Size = new System.Drawing.Size(102, 21);
            this.tbEndDate.TabIndex = 13;
            this.tbEndDate.Visible = false;
            // 
            // ckDefaultAttachmentShowToPublicSetting
            // 
            this.ckDefaultAttachmentShowToPublicSetting.AutoSize = true;
            this.ckDefaultAttachmentShowToPublicSetting.BackColor = System.Drawing.Color.Transparent;
            this.ckDefaultAttachmentShowToPublicSetting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckDefaultAttachmentShowToPublicSetting.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckDefaultAttachmentShowToPublicSetting.Location = new System.Drawing.Point(317, 116);
            this.ckDefaultAttachmentShowToPublicSetting.Name = "ckDefaultAttachmentShowToPublicSetting";
            this.ckDefaultAttachmentShowToPublicSetting.ReadOnly = false;
            this.ckDefaultAttachmentShowToPublicSetting.Size = new System.Drawing.Size(250, 17);
            this.ckDefaultAttachmentShowToPublicSetting.TabIndex = 12;
            this.ckDefaultAttachmentShowToPublicSetting.Text = "Default Added Attachments to \'Show To Public\'";
            this.ckDefaultAttachmentShowToPublicSetting.UseVisualStyleBackColor = true;
            this.ckDefaultAttachmentShowToPublicSetting.Visible = false;
            // 
            // ckUseEffectiveDateRange
            // 
            this.ckUseEffectiveDateRange.AutoSize = true;
            this.ckUseEffectiveDateRange.BackColor = System.Drawing.Color.Transparent;
            this.ckUseEffectiveDateRange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUseEffectiveDateRange.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckUseEffectiveDateRange.Location = new System.Drawing.Point(26, 162);
            this.ckUseEffectiveDateRange.Name = "ckUseEffectiveDateRange";
            this.ckUseEffectiveDateRange.ReadOnly = false;
            this.ckUseEffectiveDateRange.Size = new System.Drawing.Size(247, 17);
            this.ckUseEffectiveDateRange.TabIndex = 11;
            this.ckUseEffectiveDateRange.Text = "Use Effective Date Range For Approval Emails";
            this.ckUseEffectiveDateRange.UseVisualStyleBackColor = true;
            this.ckUseEffectiveDateRange.Visible = false;
            // 
            // ckSendApprovalEmailsToBackupUser
            // 
            this.ckSendApprovalEmailsToBackupUser.AutoSize = true;
            this.ckSendApprovalEmailsToBackupUser.BackColor = System.Drawing.Color.Transparent;
            this.ckSendApprovalEmailsToBackupUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckSendApprovalEmailsToBackupUser.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckSendApprovalEmailsToBackupUser.Location = new System.Drawing.Point(11, 139);
            this.ckSendApprovalEmailsToBackupUser.Name = "ckSendApprovalEmailsToBackupUser";
            this.ckSendApprovalEmailsToBackupUser.ReadOnly = false;
            this.ckSendApprovalEmailsToBackupUser.Size = new System.Drawing.Size(205, 17);
            this.ckSendApprovalEmailsToBackupUser.TabIndex = 11;
            this.ckSendApprovalEmailsToBackupUser.Text = "Send Approval Emails To Backup User";
            this.ckSendApprovalEmailsToBackupUser.UseVisualStyleBackColor = true;
            this.ckSendApprovalEmailsToBackupUser.Visible = false;
            // 
            // ckPrintAdvancedQueryOnReports
            // 
            this.ckPrintAdvancedQueryOnReports.AutoSize = true;
            this.ckPrintAdvancedQueryOnReports.BackColor = System.Drawing.Color.Transparent;
            this.ckPrintAdvancedQueryOnReports.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckPrintAdvancedQueryOnReports.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckPrintAdvancedQueryOnReports.Location = new System.Drawing.Point(378, 25);
            this.ckPrintAdvancedQueryOnReports.Name = "ckPrintAdvancedQueryOnReports";
            this.ckPrintAdvancedQueryOnReports.ReadOnly = false;
            this.ckPrintAdvancedQueryOnReports.Size = new System.Drawing.Size(197, 17);
            this.ckPrintAdvancedQueryOnReports.TabIndex = 10;
            this.ckPrintAdvancedQueryOnReports.Text = "Print Advanced Queries On Reports";
            this.ckPrintAdvancedQueryOnReports.UseVisualStyleBackColor = true;
            // 
            // ckPlayAlertOnInvalidGL
            // 
            this.ckPlayAlertOnInvalidGL.AutoSize = true;
            this.ckPlayAlertOnInvalidGL.BackColor = System.Drawing.Color.Transparent;
            this.ckPlayAlertOnInvalidGL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckPlayAlertOnInvalidGL.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckPlayAlertOnInvalidGL.Location = new System.Drawing.Point(317, 93);
            this.ckPlayAlertOnInvalidGL.Name = "ckPlayAlertOnInvalidGL";
            this.ckPlayAlertOnInvalidGL.ReadOnly = false;
            this.ckPlayAlertOnInvalidGL.Size = new System.Drawing.Size(168, 17);
            this.ckPlayAlertOnInvalidGL.TabIndex = 9;
            this.ckPlayAlertOnInvalidGL.Text = "Play Alert On Invalid GL Entry";
            this.ckPlayAlertOnInvalidGL.UseVisualStyleBackColor = true;
            this.ckPlayAlertOnInvalidGL.Visible = false;
            // 
            // ckShowGLDescriptionToolTips
            // 
            this.ckShowGLDescriptionToolTips.AutoSize = true;
            this.ckShowGLDescriptionToolTips.BackColor = System.Drawing.Color.Transparent;
            this.ckShowGLDescriptionToolTips.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowGLDescriptionToolTips.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckShowGLDescriptionToolTips.Location = new System.Drawing.Point(292, 70);
            this.ckShowGLDescriptionToolTips.Name = "ckShowGLDescriptionToolTips";
            this.ckShowGLDescriptionToolTips.ReadOnly = false;
            this.ckShowGLDescriptionToolTips.Size = new System.Drawing.Size(281, 17);
            this.ckShowGLDescriptionToolTips.TabIndex = 8;
            this.ckShowGLDescriptionToolTips.Text = "Show Account Description When Mousing Over GL #s";
            this.ckShowGLDescriptionToolTips.UseVisualStyleBackColor = true;
            this.ckShowGLDescriptionToolTips.Visible = false;
            // 
            // ckSupressPageNumberAndUserNameInReports
            // 
            this.ckSupressPageNumberAndUserNameInReports.AutoSize = true;
            this.ckSupressPageNumberAndUserNameInReports.BackColor = System.Drawing.Color.Transparent;
            this.ckSupressPageNumberAndUserNameInReports.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckSupressPageNumberAndUserNameInReports.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckSupressPageNumberAndUserNameInReports.Location = new System.Drawing.Point(170, 25);
            this.ckSupressPageNumberAndUserNameInReports.Name = "ckSupressPageNumberAndUserNameInReports";
            this.ckSupressPageNumberAndUserNameInReports.ReadOnly = false;
            this.ckSupressPageNumberAndUserNameInReports.Size = new System.Drawing.Size(202, 17);
            this.ckSupressPageNumberAndUserNameInReports.TabIndex = 2;
            this.ckSupressPageNumberAndUserNameInReports.Text = "Suppress Date/Username In Reports";
            this.ckSupressPageNumberAndUserNameInReports.UseVisualStyleBackColor = true;
            this.ckSupressPageNumberAndUserNameInReports.Visible = false;
            // 
            // ckDoNotClearText
            // 
            this.ckDoNotClearText.AutoSize = true;
            this.ckDoNotClearText.BackColor = System.Drawing.Color.Transparent;
            this.ckDoNotClearText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckDoNotClearText.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckDoNotClearText.Location = new System.Drawing.Point(11, 116);
            this.ckDoNotClearText.Name = "ckDoNotClearText";
            this.ckDoNotClearText.ReadOnly = false;
            this.ckDoNotClearText.Size = new System.Drawing.Size(273, 17);
            this.ckDoNotClearText.TabIndex = 7;
            this.ckDoNotClearText.Text = "Do not clear text when editing multi-lined text fields";
            this.ckDoNotClearText.UseVisualStyleBackColor = false;
            // 
            // ckShowMultipleGLResults
            // 
            this.ckShowMultipleGLResults.AutoSize = true;
            this.ckShowMultipleGLResults.BackColor = System.Drawing.Color.Transparent;
            this.ckShowMultipleGLResults.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowMultipleGLResults.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckShowMultipleGLResults.Location = new System.Drawing.Point(170, 48);
            this.ckShowMultipleGLResults.Name = "ckShowMultipleGLResults";
            this.ckShowMultipleGLResults.ReadOnly = false;
            this.ckShowMultipleGLResults.Size = new System.Drawing.Size(237, 17);
            this.ckShowMultipleGLResults.TabIndex = 4;
            this.ckShowMultipleGLResults.Text = "Prompt For GL# When Project Is Associated";
            this.ckShowMultipleGLResults.UseVisualStyleBackColor = true;
            // 
            // lMarkNumber
            // 
            this.lMarkNumber.AutoSize = true;
            this.lMarkNumber.BackColor = System.Drawing.Color.LightGray;
            this.lMarkNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lMarkNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMarkNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lMarkNumber.Location = new System.Drawing.Point(11, 24);
            this.lMarkNumber.Name = "lMarkNumber";
            this.lMarkNumber.Size = new System.Drawing.Size(73, 13);
            this.lMarkNumber.TabIndex = 0;
            this.lMarkNumber.Text = "Mark number:";
            // 
            // cbExtraReportOptionPrompt
            // 
            this.cbExtraReportOptionPrompt.AutoSize = true;
            this.cbExtraReportOptionPrompt.BackColor = System.Drawing.Color.Transparent;
            this.cbExtraReportOptionPrompt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbExtraReportOptionPrompt.ForeColor = System.Drawing.Color.MediumBlue;
            this.cbExtraReportOptionPrompt.Location = new System.Drawing.Point(11, 70);
            this.cbExtraReportOptionPrompt.Name = "cbExtraReportOptionPrompt";
            this.cbExtraReportOptionPrompt.ReadOnly = false;
            this.cbExtraReportOptionPrompt.Size = new System.Drawing.Size(275, 17);
            this.cbExtraReportOptionPrompt.TabIndex = 5;
            this.cbExtraReportOptionPrompt.Text = "Display report options dialog before each report run";
            this.cbExtraReportOptionPrompt.UseVisualStyleBackColor = false;
            // 
            // cbImpliedDecimal
            // 
            this.cbImpliedDecimal.AutoSize = true;
            this.cbImpliedDecimal.BackColor = System.Drawing.Color.Transparent;
            this.cbImpliedDecimal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbImpliedDecimal.ForeColor = System.Drawing.Color.MediumBlue;
            this.cbImpliedDecimal.Location = new System.Drawing.Point(11, 47);
            this.cbImpliedDecimal.Name = "cbImpliedDecimal";
            this.cbImpliedDecimal.ReadOnly = false;
            this.cbImpliedDecimal.Size = new System.Drawing.Size(145, 17);
            this.cbImpliedDecimal.TabIndex = 3;
            this.cbImpliedDecimal.Text = "Use implied decimal place";
            this.cbImpliedDecimal.UseVisualStyleBackColor = true;
            // 
            // cbZoomReportToFit
            // 
            this.cbZoomReportToFit.AutoSize = true;
            this.cbZoomReportToFit.BackColor = System.Drawing.Color.Transparent;
            this.cbZoomReportToFit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbZoomReportToFit.ForeColor = System.Drawing.Color.MediumBlue;
            this.cbZoomReportToFit.Location = new System.Drawing.Point(11, 93);
            this.cbZoomReportToFit.Name = "cbZoomReportToFit";
            this.cbZoomReportToFit.ReadOnly = false;
            this.cbZoomReportToFit.Size = new System.Drawing.Size(300, 17);
            this.cbZoomReportToFit.TabIndex = 6;
            this.cbZoomReportToFit.Text = "Automatically zoom-to-fit when printing reports to screen";
            this.cbZoomReportToFit.UseVisualStyleBackColor = false;
            // 
            // nbMarkNumber
            // 
            this.nbMarkNumber.BackColor = System.Drawing.SystemColors.Window;
            this.nbMarkNumber.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.Normal;
            this.nbMarkNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbMarkNumber.ForeColor = System.Drawing.Color.Blue;
            this.nbMarkNumber.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Integer;
            this.nbMarkNumber.Location = new System.Drawing.Point(90, 21);
            this.nbMarkNumber.Maximum = 1000;
            this.nbMarkNumber.Minimum = 1;
            this.nbMarkNumber.Name = "nbMarkNumber";
            this.nbMarkNumber.Size = new System.Drawing.Size(74, 21);
            this.nbMarkNumber.TabIndex = 1;
            this.nbMarkNumber.Text = "1";
            this.nbMarkNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbMarkNumber.Value = 1;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.LightGray;
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.3125F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 74.6875F));
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(6, 22);
            this.bTableLayoutPanel1.MaximumSize = new System.Drawing.Size(380, 80);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(0, 0);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // UserApplicationPreferencesBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 281);
            this.Controls.Add(this.groupPanel1);
            this.Name = "UserApplicationPreferencesBase";
            this.ShowAuditButton = true;
            this.Text = "My Preferences";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
