/*
 * Edits password-policy and Active Directory settings on a PersistentForm whose constructor passes
 * ApplicationGlobal.AdministrationSettings to the base. SetupBinding links each control to a
 * settings property by name and binds the Enabled state of dependent controls to the checkbox that
 * switches them on. The upper-case controls are instead switched by a CheckedChanged handler on
 * the case-sensitive checkbox. A commit handler asks for confirmation before Active Directory
 * password verification is turned off, and saving is blocked while the domain box is enabled but
 * empty. The Test Connection button tries to open a domain context for the typed name and reports
 * whether that worked.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Data;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Interfaces;

namespace LanbeLia.UserManagement.Forms
{
    public class UserPasswordSecurityForm : PersistentForm
    {
         public UserPasswordSecurityForm()
            : base(true, ApplicationGlobal.AdministrationSettings)
        {
            // The designer controls must exist before handlers are attached to them, so this call
            // comes first.
            InitializeComponent();
            CommitControlData += new CommitControlDataEvent(UserPasswordSecurityForm_CommitControlData);
            btnTestConnection.Click += new EventHandler(btnTestConnection_Click);
            // Runs on every toggle. The initial state is set at the end of SetupBinding, because
            // no toggle happens when the value is first loaded.
            ckUseCaseSensitivePasswords.CheckedChanged += delegate { UpdateUseUpperCaseEnabled(); };
        }

        /// <summary>
        /// Runs for each committed control but only acts when the Active Directory verification box
        /// is being unchecked. Any answer other than Yes sets e.Cancel, so turning the box on never
        /// prompts.
        /// </summary>
        void UserPasswordSecurityForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if (control == ckVerifyActiveDirectoryPassword && !ckVerifyActiveDirectoryPassword.Checked)
            {
                DialogResult result = BMessageBox.ShowCheckBoxConfirmation("Warning:  Turning this off could potentially make it so users cannot log in if their BRALANOR password is different than their active directory password.  Are you sure you wish to continue?", "Turn Off Active Directory Password Authentication", "Yes, turn off active directory password authentication");

                if (result != DialogResult.Yes)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Container for designer components, disposed in Dispose when it is not null. The fields
        /// after it are the designer-created controls.
        /// </summary>
        private IContainer components;
        private BWinGroupBox bWinGroupBox1;
        private BCheckBox ckUsePasswordRestrictions;
        private BNumberBox tbPasswordMinimumLength;
        private BLabel bLabel1;
        private BCheckBox ckPasswordMinimumLength;
        private BLabel bLabel3;
        private BNumberBox tbPasswordMinimumUpperCase;
        private BCheckBox ckPasswordMinimumUpperCase;
        private BLabel bLabel2;
        private BNumberBox tbPasswordMinimumNumbers;
        private BCheckBox ckPasswordMinimumNumbers;
        private BCheckBox ckPasswordAllowEmptyPassword;
        private BLabel bLabel4;
        private BNumberBox tbPasswordExpirationDays;
        private BCheckBox ckPasswordExpirationDays;
        private BCheckBox ckUseCaseSensitivePasswords;
        private BCheckBox ckVerifyActiveDirectoryPassword;
        private BCheckBox ckAllowUsersToReusePasswords;
        private BLabel bLabel5;
        private BNumberBox tbNumPasswordAttemptsBeforeLockout;
        private BCheckBox ckLockUsersOutAfterInvalidPasswords;
        private BCheckBox ckDoNotAllowCreatingUsersNotInActiveDirectory;
        private BCheckBox ckOnlyEnterpriseAdminsMayAddUsers;
        private BCheckBox ckDoNotCheckPasswordRequirementsForADUser;
        private BCheckBox ckUseSpecificDomain;
        private BTextBox tbSpecificDomainName;
        private BLabel bLabel7;
        private BLabel bLabel6;
        private BButton btnTestConnection;
        private BWinGroupBox bWinGroupBoxDomain;

        /// <summary>
        /// Each AddObjectLink pairs a control with a settings property named by a string, so
        /// renaming a settings property means updating the matching string here. Each
        /// DataBindings.Add("Enabled", checkbox, "Checked") greys out a field whenever its checkbox
        /// is cleared.
        /// </summary>
        public override void SetupBinding()
        {
            AddObjectLink(ckAllowUsersToReusePasswords, "AllowUsersToReusePasswords");
            AddObjectLink(ckLockUsersOutAfterInvalidPasswords, "LockUsersOutAfterInvalidPasswords");
            AddObjectLink(tbNumPasswordAttemptsBeforeLockout, "NumPasswordAttemptsBeforeLockout");
            tbNumPasswordAttemptsBeforeLockout.DataBindings.Add("Enabled", ckLockUsersOutAfterInvalidPasswords, "Checked");
            AddObjectLink(ckVerifyActiveDirectoryPassword, "PasswordVerifyAgainstActiveDirectory");

            AddObjectLink(ckUseSpecificDomain, "UseCustomDomainForActiveDirectoryValidation");
            AddObjectLink(tbSpecificDomainName, "CustomDomainNameForActiveDirectoryValidation");
            // The domain group follows the verification checkbox, and inside it the name box, test
            // button and note follow the specific-domain checkbox. In WinForms a child of a
            // disabled parent reports Enabled as false, so the name box is enabled only when both
            // boxes are checked.
            bWinGroupBoxDomain.DataBindings.Add("Enabled", ckVerifyActiveDirectoryPassword, "Checked");
            tbSpecificDomainName.DataBindings.Add("Enabled", ckUseSpecificDomain, "Checked");
            btnTestConnection.DataBindings.Add("Enabled", ckUseSpecificDomain, "Checked");
            bLabel6.DataBindings.Add("Enabled", ckUseSpecificDomain, "Checked");


            AddObjectLink(ckDoNotAllowCreatingUsersNotInActiveDirectory, "DoNotAllowCreatingUsersNotInActiveDirectory");
            AddObjectLink(ckOnlyEnterpriseAdminsMayAddUsers, "OnlyEnterpriseAdminsMayAddUsers");

            AddObjectLink(ckUsePasswordRestrictions, "UsePasswordRequirements");
            // Every policy control inside this group box is disabled while password requirements
            // are off, whatever its own checkbox says.
            bWinGroupBox1.DataBindings.Add("Enabled", ckUsePasswordRestrictions, "Checked");
            AddObjectLink(ckDoNotCheckPasswordRequirementsForADUser, "DoNotCheckPasswordRequirementsForADUser");
            AddObjectLink(tbPasswordExpirationDays, "PasswordExpirationDays");
            AddObjectLink(ckPasswordExpirationDays, "UsePasswordExpirationDays");
            tbPasswordExpirationDays.DataBindings.Add("Enabled", ckPasswordExpirationDays, "Checked");

            AddObjectLink(tbPasswordMinimumNumbers, "PasswordMinimumNumbers");
            AddObjectLink(ckPasswordMinimumNumbers, "UsePasswordMinimumNumbers");
            tbPasswordMinimumNumbers.DataBindings.Add("Enabled", ckPasswordMinimumNumbers, "Checked");
            // This checkbox gets no Enabled binding of its own. It drives the upper-case controls
            // through UpdateUseUpperCaseEnabled instead.
            AddObjectLink(ckUseCaseSensitivePasswords, "UseCaseSensitivePasswords");


            AddObjectLink(tbPasswordMinimumUpperCase, "PasswordMinimumUpperCase");
            AddObjectLink(ckPasswordMinimumUpperCase, "UsePasswordMinimumUpperCase");
            tbPasswordMinimumUpperCase.DataBindings.Add("Enabled", ckPasswordMinimumUpperCase, "Checked");

            AddObjectLink(tbPasswordMinimumLength, "PasswordMinimumLength");
            AddObjectLink(ckPasswordMinimumLength, "UsePasswordMinimumLength");
            tbPasswordMinimumLength.DataBindings.Add("Enabled", ckPasswordMinimumLength, "Checked");

            AddObjectLink(ckPasswordAllowEmptyPassword, "PasswordAllowEmptyPassword");

            // This sets the initial state of the upper-case controls from the case-sensitive
            // checkbox, after all bindings are added.
            UpdateUseUpperCaseEnabled();

        }

        public override void OnObjectLoaded()
        {
            base.OnObjectLoaded();
        }

        /// <summary>
        /// The domain check runs before the base save, and a false result returns early, so nothing
        /// reaches the base save while the domain is missing.
        /// </summary>
        public override bool OnObjectSaving()
        {
            if (!CheckDomainValue())
                return false;

            return base.OnObjectSaving();
        }

        /// <summary>
        /// Builds a PrincipalContext for the typed domain with no credentials and disposes it at
        /// once, so the test only shows whether the context can be created. Any exception at all is
        /// reported as an invalid connection.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbSpecificDomainName.Text))
            {
                BMessageBox.Show("The domain cannot be empty.", "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (PrincipalContext ctx = new PrincipalContext(ContextType.Domain, tbSpecificDomainName.Text))
                {
                    // The cursor is reset in both paths before the message box opens, so the
                    // dialog never appears under a wait cursor.
                    Cursor.Current = Cursors.Default;
                    BMessageBox.Show("Connection is valid.", "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                Cursor.Current = Cursors.Default;
                BMessageBox.Show("Connection is not valid. Please try a different domain.", "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Sets the Enabled state of the upper-case checkbox and number box to match the
        /// case-sensitive checkbox, in both directions.
        /// </summary>
        private void UpdateUseUpperCaseEnabled()
        {
            if (ckUseCaseSensitivePasswords.Checked)
            {
                ckPasswordMinimumUpperCase.Enabled = true;
                tbPasswordMinimumUpperCase.Enabled = true;
            }
            else
            {
                ckPasswordMinimumUpperCase.Enabled = false;
                tbPasswordMinimumUpperCase.Enabled = false;
            }
        }

        /// <summary>
        /// The box's Enabled state decides whether a domain is required. For example, with
        /// verification off but a specific domain checked, the parent group is disabled, Enabled
        /// reads false, and saving proceeds with an empty name. Text made only of whitespace
        /// passes, because only null or empty text is caught.
        /// </summary>
        private bool CheckDomainValue()
        {
            if (tbSpecificDomainName.Enabled)
            {
                if (string.IsNullOrEmpty(tbSpecificDomainName.Text))
                {
                    string message = "You must specify a domain or disable this setting before saving.";
                    string title = "Domain Required";

                    // The error is shown as a balloon anchored to the domain box rather than as a
                    // modal dialog, and false is returned to stop the save.
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(tbSpecificDomainName, BalloonTipType.MessageBalloon, title,
                        message, BalloonAlignment.TopRight, BalloonTipIcon.Error);
                    tip.Show();

                    return false;
                }
            }
            return true;
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
         protected override void Dispose(bool disposing)
        {
            // The components container is only disposed on an explicit Dispose call, not when the
            // finalizer runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
         private void InitializeComponent()
        {
             this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
             this.ckDoNotCheckPasswordRequirementsForADUser = new LanbeLia.Controls.Common.BCheckBox();
             this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
             this.tbNumPasswordAttemptsBeforeLockout = new LanbeLia.Controls.Common.BNumberBox();
             this.ckLockUsersOutAfterInvalidPasswords = new LanbeLia.Controls.Common.BCheckBox();
             this.ckAllowUsersToReusePasswords = new LanbeLia.Controls.Common.BCheckBox();
             this.ckUseCaseSensitivePasswords = new LanbeLia.Controls.Common.BCheckBox();
             this.ckPasswordAllowEmptyPassword = new LanbeLia.Controls.Common.BCheckBox();
             this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
             this.tbPasswordExpirationDays = new LanbeLia.Controls.Common.BNumberBox();
             this.ckPasswordExpirationDays = new LanbeLia.Controls.Common.BCheckBox();
             this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
             this.tbPasswordMinimumUpperCase = new LanbeLia.Controls.Common.BNumberBox();
             this.ckPasswordMinimumUpperCase = new LanbeLia.Controls.Common.BCheckBox();
             this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
             this.tbPasswordMinimumNumbers = new LanbeLia.Controls.Common.BNumberBox();
             this.ckPasswordMinimumNumbers = new LanbeLia.Controls.Common.BCheckBox();
             this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
             this.tbPasswordMinimumLength = new LanbeLia.Controls.Common.BNumberBox();
             this.ckPasswordMinimumLength = new LanbeLia.Controls.Common.BCheckBox();
             this.ckUsePasswordRestrictions = new LanbeLia.Controls.Common.BCheckBox();
             this.ckVerifyActiveDirectoryPassword = new LanbeLia.Controls.Common.BCheckBox();
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory = new LanbeLia.Controls.Common.BCheckBox();
             this.ckOnlyEnterpriseAdminsMayAddUsers = new LanbeLia.Controls.Common.BCheckBox();
             this.ckUseSpecificDomain = new LanbeLia.Controls.Common.BCheckBox();
             this.tbSpecificDomainName = new LanbeLia.Controls.Common.BTextBox();
             this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
             this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
             this.btnTestConnection = new LanbeLia.Controls.Common.BButton();
             this.bWinGroupBoxDomain = new LanbeLia.Controls.Common.BWinGroupBox();
             this.bWinGroupBox1.SuspendLayout();
             this.bWinGroupBoxDomain.SuspendLayout();
             this.SuspendLayout();
             // 
             // panelSaveCancel
             // 
             this.panelSaveCancel.Location = new System.Drawing.Point(0, 531);
             this.panelSaveCancel.Size = new System.Drawing.Size(501, 49);
             // 
             // llHelpVideo
             // 
             this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
             this.llHelpVideo.Location = new System.Drawing.Point(104, 211);
             // 
             // bWinGroupBox1
             // 
             this.bWinGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
             this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bWinGroupBox1.Controls.Add(this.ckDoNotCheckPasswordRequirementsForADUser);
             this.bWinGroupBox1.Controls.Add(this.bLabel5);
             this.bWinGroupBox1.Controls.Add(this.ckLockUsersOutAfterInvalidPasswords);
             this.bWinGroupBox1.Controls.Add(this.tbNumPasswordAttemptsBeforeLockout);
             this.bWinGroupBox1.Controls.Add(this.ckAllowUsersToReusePasswords);
             this.bWinGroupBox1.Controls.Add(this.ckUseCaseSensitivePasswords);
             this.bWinGroupBox1.Controls.Add(this.ckPasswordAllowEmptyPassword);
             this.bWinGroupBox1.Controls.Add(this.bLabel4);
             this.bWinGroupBox1.Controls.Add(this.ckPasswordExpirationDays);
             this.bWinGroupBox1.Controls.Add(this.tbPasswordExpirationDays);
             this.bWinGroupBox1.Controls.Add(this.bLabel3);
             this.bWinGroupBox1.Controls.Add(this.ckPasswordMinimumUpperCase);
             this.bWinGroupBox1.Controls.Add(this.tbPasswordMinimumUpperCase);
             this.bWinGroupBox1.Controls.Add(this.bLabel2);
             this.bWinGroupBox1.Controls.Add(this.ckPasswordMinimumNumbers);
             this.bWinGroupBox1.Controls.Add(this.tbPasswordMinimumNumbers);
             this.bWinGroupBox1.Controls.Add(this.bLabel1);
             this.bWinGroupBox1.Controls.Add(this.ckPasswordMinimumLength);
             this.bWinGroupBox1.Controls.Add(this.tbPasswordMinimumLength);
             this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bWinGroupBox1.Location = new System.Drawing.Point(12, 182);
             this.bWinGroupBox1.Name = "bWinGroupBox1";
             this.bWinGroupBox1.Size = new System.Drawing.Size(477, 347);
             this.bWinGroupBox1.TabIndex = 4;
             this.bWinGroupBox1.TabStop = false;
             // 
             // ckDoNotCheckPasswordRequirementsForADUser
             // 
             this.ckDoNotCheckPasswordRequirementsForADUser.AutoSize = true;
             this.ckDoNotCheckPasswordRequirementsForADUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckDoNotCheckPasswordRequirementsForADUser.Location = new System.Drawing.Point(16, 14);
             this.ckDoNotCheckPasswordRequirementsForADUser.Name = "ckDoNotCheckPasswordRequirementsForADUser";
             this.ckDoNotCheckPasswordRequirementsForADUser.ReadOnly = false;
             this.ckDoNotCheckPasswordRequirementsForADUser.Size = new System.Drawing.Size(440, 17);
             this.ckDoNotCheckPasswordRequirementsForADUser.TabIndex = 7;
             this.ckDoNotCheckPasswordRequirementsForADUser.Text = "Use Windows Active Directory Password Requirements for Valid Active Directory User" +
                 "s";
             this.ckDoNotCheckPasswordRequirementsForADUser.UseVisualStyleBackColor = true;
             // 
             // bLabel5
             // 
             this.bLabel5.AssociatedControl = this.tbNumPasswordAttemptsBeforeLockout;
             this.bLabel5.AutoSize = true;
             this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
             this.bLabel5.Location = new System.Drawing.Point(44, 318);
             this.bLabel5.Name = "bLabel5";
             this.bLabel5.Size = new System.Drawing.Size(156, 13);
             this.bLabel5.TabIndex = 16;
             this.bLabel5.Text = "Maximum number Of Attempts:";
             // 
             // tbNumPasswordAttemptsBeforeLockout
             // 
             this.tbNumPasswordAttemptsBeforeLockout.AssociatedLabel = this.bLabel5;
             this.tbNumPasswordAttemptsBeforeLockout.BackColor = System.Drawing.SystemColors.Window;
             this.tbNumPasswordAttemptsBeforeLockout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.tbNumPasswordAttemptsBeforeLockout.ForeColor = System.Drawing.Color.Blue;
             this.tbNumPasswordAttemptsBeforeLockout.Location = new System.Drawing.Point(206, 315);
             this.tbNumPasswordAttemptsBeforeLockout.Name = "tbNumPasswordAttemptsBeforeLockout";
             this.tbNumPasswordAttemptsBeforeLockout.Size = new System.Drawing.Size(100, 21);
             this.tbNumPasswordAttemptsBeforeLockout.TabIndex = 17;
             this.tbNumPasswordAttemptsBeforeLockout.Text = "0";
             this.tbNumPasswordAttemptsBeforeLockout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.tbNumPasswordAttemptsBeforeLockout.Value = 0D;
             // 
             // ckLockUsersOutAfterInvalidPasswords
             // 
             this.ckLockUsersOutAfterInvalidPasswords.AutoSize = true;
             this.ckLockUsersOutAfterInvalidPasswords.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckLockUsersOutAfterInvalidPasswords.Location = new System.Drawing.Point(16, 294);
             this.ckLockUsersOutAfterInvalidPasswords.Name = "ckLockUsersOutAfterInvalidPasswords";
             this.ckLockUsersOutAfterInvalidPasswords.ReadOnly = false;
             this.ckLockUsersOutAfterInvalidPasswords.Size = new System.Drawing.Size(239, 17);
             this.ckLockUsersOutAfterInvalidPasswords.TabIndex = 15;
             this.ckLockUsersOutAfterInvalidPasswords.Text = "Lock Users Out After Invalid Password Entry";
             this.ckLockUsersOutAfterInvalidPasswords.UseVisualStyleBackColor = true;
             // 
             // ckAllowUsersToReusePasswords
             // 
             this.ckAllowUsersToReusePasswords.AutoSize = true;
             this.ckAllowUsersToReusePasswords.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckAllowUsersToReusePasswords.Location = new System.Drawing.Point(16, 271);
             this.ckAllowUsersToReusePasswords.Name = "ckAllowUsersToReusePasswords";
             this.ckAllowUsersToReusePasswords.ReadOnly = false;
             this.ckAllowUsersToReusePasswords.Size = new System.Drawing.Size(183, 17);
             this.ckAllowUsersToReusePasswords.TabIndex = 14;
             this.ckAllowUsersToReusePasswords.Text = "Allow Users To Reuse Passwords";
             this.ckAllowUsersToReusePasswords.UseVisualStyleBackColor = true;
             // 
             // ckUseCaseSensitivePasswords
             // 
             this.ckUseCaseSensitivePasswords.AutoSize = true;
             this.ckUseCaseSensitivePasswords.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckUseCaseSensitivePasswords.Location = new System.Drawing.Point(16, 178);
             this.ckUseCaseSensitivePasswords.Name = "ckUseCaseSensitivePasswords";
             this.ckUseCaseSensitivePasswords.ReadOnly = false;
             this.ckUseCaseSensitivePasswords.Size = new System.Drawing.Size(172, 17);
             this.ckUseCaseSensitivePasswords.TabIndex = 9;
             this.ckUseCaseSensitivePasswords.Text = "Use Case-Sensitive Passwords";
             this.ckUseCaseSensitivePasswords.UseVisualStyleBackColor = true;
             // 
             // ckPasswordAllowEmptyPassword
             // 
             this.ckPasswordAllowEmptyPassword.AutoSize = true;
             this.ckPasswordAllowEmptyPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckPasswordAllowEmptyPassword.Location = new System.Drawing.Point(16, 248);
             this.ckPasswordAllowEmptyPassword.Name = "ckPasswordAllowEmptyPassword";
             this.ckPasswordAllowEmptyPassword.ReadOnly = false;
             this.ckPasswordAllowEmptyPassword.Size = new System.Drawing.Size(138, 17);
             this.ckPasswordAllowEmptyPassword.TabIndex = 13;
             this.ckPasswordAllowEmptyPassword.Text = "Allow Empty Passwords";
             this.ckPasswordAllowEmptyPassword.UseVisualStyleBackColor = true;
             // 
             // bLabel4
             // 
             this.bLabel4.AssociatedControl = this.tbPasswordExpirationDays;
             this.bLabel4.AutoSize = true;
             this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
             this.bLabel4.Location = new System.Drawing.Point(44, 60);
             this.bLabel4.Name = "bLabel4";
             this.bLabel4.Size = new System.Drawing.Size(176, 13);
             this.bLabel4.TabIndex = 1;
             this.bLabel4.Text = "Number Of Days Before Expiration:";
             // 
             // tbPasswordExpirationDays
             // 
             this.tbPasswordExpirationDays.AssociatedLabel = this.bLabel4;
             this.tbPasswordExpirationDays.BackColor = System.Drawing.SystemColors.Window;
             this.tbPasswordExpirationDays.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.tbPasswordExpirationDays.ForeColor = System.Drawing.Color.Blue;
             this.tbPasswordExpirationDays.Location = new System.Drawing.Point(226, 57);
             this.tbPasswordExpirationDays.Name = "tbPasswordExpirationDays";
             this.tbPasswordExpirationDays.Size = new System.Drawing.Size(100, 21);
             this.tbPasswordExpirationDays.TabIndex = 2;
             this.tbPasswordExpirationDays.Text = "0";
             this.tbPasswordExpirationDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.tbPasswordExpirationDays.Value = 0D;
             // 
             // ckPasswordExpirationDays
             // 
             this.ckPasswordExpirationDays.AutoSize = true;
             this.ckPasswordExpirationDays.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckPasswordExpirationDays.Location = new System.Drawing.Point(16, 37);
             this.ckPasswordExpirationDays.Name = "ckPasswordExpirationDays";
             this.ckPasswordExpirationDays.ReadOnly = false;
             this.ckPasswordExpirationDays.Size = new System.Drawing.Size(265, 17);
             this.ckPasswordExpirationDays.TabIndex = 0;
             this.ckPasswordExpirationDays.Text = "Expire Passwords After a Certain Number of Days";
             this.ckPasswordExpirationDays.UseVisualStyleBackColor = true;
             // 
             // bLabel3
             // 
             this.bLabel3.AssociatedControl = this.tbPasswordMinimumUpperCase;
             this.bLabel3.AutoSize = true;
             this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
             this.bLabel3.Location = new System.Drawing.Point(67, 224);
             this.bLabel3.Name = "bLabel3";
             this.bLabel3.Size = new System.Drawing.Size(177, 13);
             this.bLabel3.TabIndex = 11;
             this.bLabel3.Text = "Number of Upper-Case Characters:";
             // 
             // tbPasswordMinimumUpperCase
             // 
             this.tbPasswordMinimumUpperCase.AssociatedLabel = this.bLabel3;
             this.tbPasswordMinimumUpperCase.BackColor = System.Drawing.SystemColors.Window;
             this.tbPasswordMinimumUpperCase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.tbPasswordMinimumUpperCase.ForeColor = System.Drawing.Color.Blue;
             this.tbPasswordMinimumUpperCase.Location = new System.Drawing.Point(250, 221);
             this.tbPasswordMinimumUpperCase.Name = "tbPasswordMinimumUpperCase";
             this.tbPasswordMinimumUpperCase.Size = new System.Drawing.Size(100, 21);
             this.tbPasswordMinimumUpperCase.TabIndex = 12;
             this.tbPasswordMinimumUpperCase.Text = "0";
             this.tbPasswordMinimumUpperCase.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.tbPasswordMinimumUpperCase.Value = 0D;
             // 
             // ckPasswordMinimumUpperCase
             // 
             this.ckPasswordMinimumUpperCase.AutoSize = true;
             this.ckPasswordMinimumUpperCase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckPasswordMinimumUpperCase.Location = new System.Drawing.Point(44, 201);
             this.ckPasswordMinimumUpperCase.Name = "ckPasswordMinimumUpperCase";
             this.ckPasswordMinimumUpperCase.ReadOnly = false;
             this.ckPasswordMinimumUpperCase.Size = new System.Drawing.Size(284, 17);
             this.ckPasswordMinimumUpperCase.TabIndex = 10;
             this.ckPasswordMinimumUpperCase.Text = "Require a Minimum Number of Upper-Case Characters";
             this.ckPasswordMinimumUpperCase.UseVisualStyleBackColor = true;
             // 
             // bLabel2
             // 
             this.bLabel2.AssociatedControl = this.tbPasswordMinimumNumbers;
             this.bLabel2.AutoSize = true;
             this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
             this.bLabel2.Location = new System.Drawing.Point(44, 154);
             this.bLabel2.Name = "bLabel2";
             this.bLabel2.Size = new System.Drawing.Size(148, 13);
             this.bLabel2.TabIndex = 7;
             this.bLabel2.Text = "Minimum number of Numbers:";
             // 
             // tbPasswordMinimumNumbers
             // 
             this.tbPasswordMinimumNumbers.AssociatedLabel = this.bLabel2;
             this.tbPasswordMinimumNumbers.BackColor = System.Drawing.SystemColors.Window;
             this.tbPasswordMinimumNumbers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.tbPasswordMinimumNumbers.ForeColor = System.Drawing.Color.Blue;
             this.tbPasswordMinimumNumbers.Location = new System.Drawing.Point(198, 151);
             this.tbPasswordMinimumNumbers.Name = "tbPasswordMinimumNumbers";
             this.tbPasswordMinimumNumbers.Size = new System.Drawing.Size(100, 21);
             this.tbPasswordMinimumNumbers.TabIndex = 8;
             this.tbPasswordMinimumNumbers.Text = "0";
             this.tbPasswordMinimumNumbers.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.tbPasswordMinimumNumbers.Value = 0D;
             // 
             // ckPasswordMinimumNumbers
             // 
             this.ckPasswordMinimumNumbers.AutoSize = true;
             this.ckPasswordMinimumNumbers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckPasswordMinimumNumbers.Location = new System.Drawing.Point(16, 131);
             this.ckPasswordMinimumNumbers.Name = "ckPasswordMinimumNumbers";
             this.ckPasswordMinimumNumbers.ReadOnly = false;
             this.ckPasswordMinimumNumbers.Size = new System.Drawing.Size(213, 17);
             this.ckPasswordMinimumNumbers.TabIndex = 6;
             this.ckPasswordMinimumNumbers.Text = "Require a Minimum Number of Numbers";
             this.ckPasswordMinimumNumbers.UseVisualStyleBackColor = true;
             // 
             // bLabel1
             // 
             this.bLabel1.AssociatedControl = this.tbPasswordMinimumLength;
             this.bLabel1.AutoSize = true;
             this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
             this.bLabel1.Location = new System.Drawing.Point(44, 107);
             this.bLabel1.Name = "bLabel1";
             this.bLabel1.Size = new System.Drawing.Size(136, 13);
             this.bLabel1.TabIndex = 4;
             this.bLabel1.Text = "Minimum Password Length:";
             // 
             // tbPasswordMinimumLength
             // 
             this.tbPasswordMinimumLength.AssociatedLabel = this.bLabel1;
             this.tbPasswordMinimumLength.BackColor = System.Drawing.SystemColors.Window;
             this.tbPasswordMinimumLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.tbPasswordMinimumLength.ForeColor = System.Drawing.Color.Blue;
             this.tbPasswordMinimumLength.Location = new System.Drawing.Point(186, 104);
             this.tbPasswordMinimumLength.Name = "tbPasswordMinimumLength";
             this.tbPasswordMinimumLength.Size = new System.Drawing.Size(100, 21);
             this.tbPasswordMinimumLength.TabIndex = 5;
             this.tbPasswordMinimumLength.Text = "0";
             this.tbPasswordMinimumLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
             this.tbPasswordMinimumLength.Value = 0D;
             // 
             // ckPasswordMinimumLength
             // 
             this.ckPasswordMinimumLength.AutoSize = true;
             this.ckPasswordMinimumLength.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckPasswordMinimumLength.Location = new System.Drawing.Point(16, 84);
             this.ckPasswordMinimumLength.Name = "ckPasswordMinimumLength";
             this.ckPasswordMinimumLength.ReadOnly = false;
             this.ckPasswordMinimumLength.Size = new System.Drawing.Size(200, 17);
             this.ckPasswordMinimumLength.TabIndex = 3;
             this.ckPasswordMinimumLength.Text = "Require a Minimum Password Length";
             this.ckPasswordMinimumLength.UseVisualStyleBackColor = true;
             // 
             // ckUsePasswordRestrictions
             // 
             this.ckUsePasswordRestrictions.AutoSize = true;
             this.ckUsePasswordRestrictions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckUsePasswordRestrictions.Location = new System.Drawing.Point(18, 173);
             this.ckUsePasswordRestrictions.Name = "ckUsePasswordRestrictions";
             this.ckUsePasswordRestrictions.ReadOnly = false;
             this.ckUsePasswordRestrictions.Size = new System.Drawing.Size(162, 17);
             this.ckUsePasswordRestrictions.TabIndex = 3;
             this.ckUsePasswordRestrictions.Text = "Use Password Requirements";
             this.ckUsePasswordRestrictions.UseVisualStyleBackColor = true;
             // 
             // ckVerifyActiveDirectoryPassword
             // 
             this.ckVerifyActiveDirectoryPassword.AutoSize = true;
             this.ckVerifyActiveDirectoryPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckVerifyActiveDirectoryPassword.Location = new System.Drawing.Point(18, 12);
             this.ckVerifyActiveDirectoryPassword.Name = "ckVerifyActiveDirectoryPassword";
             this.ckVerifyActiveDirectoryPassword.ReadOnly = false;
             this.ckVerifyActiveDirectoryPassword.Size = new System.Drawing.Size(431, 17);
             this.ckVerifyActiveDirectoryPassword.TabIndex = 0;
             this.ckVerifyActiveDirectoryPassword.Text = "Verify Passwords Against Active Directory When Username Exists in Active Directory" +
                 "";
             this.ckVerifyActiveDirectoryPassword.UseVisualStyleBackColor = true;
             // 
             // ckDoNotAllowCreatingUsersNotInActiveDirectory
             // 
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.AutoSize = true;
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.Location = new System.Drawing.Point(18, 127);
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.Name = "ckDoNotAllowCreatingUsersNotInActiveDirectory";
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.ReadOnly = false;
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.Size = new System.Drawing.Size(292, 17);
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.TabIndex = 1;
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.Text = "BRALANOR Users May Only Be Imported From Active Directory";
             this.ckDoNotAllowCreatingUsersNotInActiveDirectory.UseVisualStyleBackColor = true;
             // 
             // ckOnlyEnterpriseAdminsMayAddUsers
             // 
             this.ckOnlyEnterpriseAdminsMayAddUsers.AutoSize = true;
             this.ckOnlyEnterpriseAdminsMayAddUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckOnlyEnterpriseAdminsMayAddUsers.Location = new System.Drawing.Point(18, 150);
             this.ckOnlyEnterpriseAdminsMayAddUsers.Name = "ckOnlyEnterpriseAdminsMayAddUsers";
             this.ckOnlyEnterpriseAdminsMayAddUsers.ReadOnly = false;
             this.ckOnlyEnterpriseAdminsMayAddUsers.Size = new System.Drawing.Size(236, 17);
             this.ckOnlyEnterpriseAdminsMayAddUsers.TabIndex = 2;
             this.ckOnlyEnterpriseAdminsMayAddUsers.Text = "Only Enterprise Admins May Add New Users";
             this.ckOnlyEnterpriseAdminsMayAddUsers.UseVisualStyleBackColor = true;
             // 
             // ckUseSpecificDomain
             // 
             this.ckUseSpecificDomain.AutoSize = true;
             this.ckUseSpecificDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.ckUseSpecificDomain.Location = new System.Drawing.Point(16, 15);
             this.ckUseSpecificDomain.Name = "ckUseSpecificDomain";
             this.ckUseSpecificDomain.ReadOnly = false;
             this.ckUseSpecificDomain.Size = new System.Drawing.Size(314, 17);
             this.ckUseSpecificDomain.TabIndex = 8;
             this.ckUseSpecificDomain.Text = "Validate Active Directory Passwords Against Specific Domain";
             this.ckUseSpecificDomain.UseVisualStyleBackColor = true;
             // 
             // tbSpecificDomainName
             // 
             this.tbSpecificDomainName.AssociatedLabel = this.bLabel7;
             this.tbSpecificDomainName.BackColor = System.Drawing.SystemColors.Window;
             this.tbSpecificDomainName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.tbSpecificDomainName.ForeColor = System.Drawing.Color.Maroon;
             this.tbSpecificDomainName.Location = new System.Drawing.Point(98, 38);
             this.tbSpecificDomainName.Name = "tbSpecificDomainName";
             this.tbSpecificDomainName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
             this.tbSpecificDomainName.Size = new System.Drawing.Size(238, 21);
             this.tbSpecificDomainName.TabIndex = 11;
             // 
             // bLabel7
             // 
             this.bLabel7.AssociatedControl = this.tbSpecificDomainName;
             this.bLabel7.AutoSize = true;
             this.bLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
             this.bLabel7.Location = new System.Drawing.Point(16, 41);
             this.bLabel7.Name = "bLabel7";
             this.bLabel7.Size = new System.Drawing.Size(76, 13);
             this.bLabel7.TabIndex = 10;
             this.bLabel7.Text = "Domain Name:";
             // 
             // bLabel6
             // 
             this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bLabel6.DefaultColorWhenEnabled = System.Drawing.Color.Red;
             this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
             this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
             this.bLabel6.Location = new System.Drawing.Point(16, 64);
             this.bLabel6.Name = "bLabel6";
             this.bLabel6.Size = new System.Drawing.Size(412, 29);
             this.bLabel6.TabIndex = 13;
             this.bLabel6.Text = "NOTE:  Please be sure to test the connection to the domain using the button above." +
                 " If the domain is typed incorrectly, users will not be able to log in.";
             // 
             // btnTestConnection
             // 
             this.btnTestConnection.BackColor = System.Drawing.Color.WhiteSmoke;
             this.btnTestConnection.BackColorOverride = System.Drawing.Color.WhiteSmoke;
             this.btnTestConnection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.btnTestConnection.ForeColor = System.Drawing.Color.Black;
             this.btnTestConnection.ForeColorOverride = System.Drawing.SystemColors.ControlText;
             this.btnTestConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
             this.btnTestConnection.Location = new System.Drawing.Point(342, 36);
             this.btnTestConnection.Name = "btnTestConnection";
             this.btnTestConnection.ReadOnly = false;
             this.btnTestConnection.Size = new System.Drawing.Size(113, 23);
             this.btnTestConnection.TabIndex = 12;
             this.btnTestConnection.Text = "Test Connection";
             this.btnTestConnection.UseVisualStyleBackColor = false;
             // 
             // bWinGroupBoxDomain
             // 
             this.bWinGroupBoxDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
             this.bWinGroupBoxDomain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
             this.bWinGroupBoxDomain.Controls.Add(this.btnTestConnection);
             this.bWinGroupBoxDomain.Controls.Add(this.bLabel6);
             this.bWinGroupBoxDomain.Controls.Add(this.ckUseSpecificDomain);
             this.bWinGroupBoxDomain.Controls.Add(this.bLabel7);
             this.bWinGroupBoxDomain.Controls.Add(this.tbSpecificDomainName);
             this.bWinGroupBoxDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.bWinGroupBoxDomain.Location = new System.Drawing.Point(12, 19);
             this.bWinGroupBoxDomain.Name = "bWinGroupBoxDomain";
             this.bWinGroupBoxDomain.Size = new System.Drawing.Size(477, 102);
             this.bWinGroupBoxDomain.TabIndex = 7;
             this.bWinGroupBoxDomain.TabStop = false;
             // 
             // UserPasswordSecurityForm
             // 
             this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.ClientSize = new System.Drawing.Size(501, 580);
             this.Controls.Add(this.ckVerifyActiveDirectoryPassword);
             this.Controls.Add(this.bWinGroupBoxDomain);
             this.Controls.Add(this.ckOnlyEnterpriseAdminsMayAddUsers);
             this.Controls.Add(this.ckDoNotAllowCreatingUsersNotInActiveDirectory);
             this.Controls.Add(this.ckUsePasswordRestrictions);
             this.Controls.Add(this.bWinGroupBox1);
             this.Name = "UserPasswordSecurityForm";
             this.ShowAuditButton = true;
             this.Text = "Password Security Settings";
             this.Controls.SetChildIndex(this.bWinGroupBox1, 0);
             this.Controls.SetChildIndex(this.ckUsePasswordRestrictions, 0);
             this.Controls.SetChildIndex(this.ckDoNotAllowCreatingUsersNotInActiveDirectory, 0);
             this.Controls.SetChildIndex(this.ckOnlyEnterpriseAdminsMayAddUsers, 0);
             this.Controls.SetChildIndex(this.bWinGroupBoxDomain, 0);
             this.Controls.SetChildIndex(this.llHelpVideo, 0);
             this.Controls.SetChildIndex(this.panelSaveCancel, 0);
             this.Controls.SetChildIndex(this.ckVerifyActiveDirectoryPassword, 0);
             this.bWinGroupBox1.ResumeLayout(false);
             this.bWinGroupBox1.PerformLayout();
             this.bWinGroupBoxDomain.ResumeLayout(false);
             this.bWinGroupBoxDomain.PerformLayout();
             this.ResumeLayout(false);
             this.PerformLayout();

        }
        #endregion
    }
}
