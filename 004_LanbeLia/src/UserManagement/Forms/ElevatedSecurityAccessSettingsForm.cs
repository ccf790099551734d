/*
 * Lets an administrator set whether users may run program updates with elevated privileges, the
 * admin user name and password for that, which domain mode to use, and two flags for how updates
 * are launched and downloaded. The credentials live in two SecureString fields. They are loaded
 * from the database at construction and again on cancel, replaced when a text box commits, and
 * emptied by the edit links or by clearing the allow box. After each change UpdateControls
 * rebuilds the credential boxes from those fields. On save the form validates, writes the domain
 * settings, stores the credentials in the database and, only if that succeeds, saves the settings.
 */
#region Using Directives

using System;
using System.Security;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using MelveTor;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using LanbeLia.Controls.Common;
using MelveTor.Settings;
using LanbeLia.Settings;

#endregion

namespace LanbeLia.UserManagement.Forms
{
    public class ElevatedSecurityAccessSettingsForm : PersistentForm
    {
        #region Declarations

        private IContainer components;
        private BLabel bLabel1;
        private BLabel bLabel2;
        private BCheckBox cbAllowElevated;
        private LanbeLia.Controls.Common.HelpLink helpLink1;
        private BTableLayoutPanel bTableLayoutPanel1;
        private BLinkLabel linkUser;
        private BLinkLabel linkPassword;
        private BTextBox txtUserName;
        private BTextBox txtPassword;
        /// <summary>
        /// Working copy of the password. The text box only ever shows a placeholder, so this field,
        /// not txtPassword.Text, is what gets saved. Length zero means "no password", which unlocks
        /// the box for typing.
        /// </summary>
        private SecureString adminPwd = new SecureString();
        /// <summary>
        /// Working copy of the user name, treated like adminPwd: an empty value unlocks
        /// txtUserName, and a non-empty one locks it.
        /// </summary>
        private SecureString adminName = new SecureString();
        private BLabel bLabel3;
        private BTextBox txtDomain;
        private BCheckBox ckUseWin32FTP;
        private LanbeLia.Controls.Common.HelpLink helpLinkAlternateDownload;
        private BRadioButton rbSpecificDomain;
        private BRadioButton rbUserDomain;
        private LanbeLia.Controls.Common.HelpLink helpDomain;
        private BCheckBox cbUacAlternateMethod;

        #endregion

        #region Constructors

        public ElevatedSecurityAccessSettingsForm() : base(true, LanbeLia.Settings.ApplicationGlobal.AdministrationSettings)
        {
            InitializeComponent();

            // Credentials must be loaded before any UpdateControls call, because that method
            // decides read-only state from their lengths.
            GetUserAndPassFromDb();

            // Replaces the designer's string values with the integer codes 0 and 1, which match
            // ElevatedSecurityDomainTypeSetting as read here and as written in OnObjectSaving.
            rbSpecificDomain.Value = 0;
            rbUserDomain.Value = 1;

            // The initial selection is set before rbCheckedChanged is attached further down, so it
            // does not put the form into edit mode.
            if (ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainTypeSetting == 0)
            {
                rbSpecificDomain.Checked = true;
            }
            else
            {
                rbUserDomain.Checked = true;
            }

            
            // make sure that text username and password are not all caps.
            txtPassword.CharacterCasing = CharacterCasing.Normal;
            txtPassword.IgnoreForceCaps = true;
            txtUserName.CharacterCasing = CharacterCasing.Normal;
            txtUserName.IgnoreForceCaps = true;

            helpLinkAlternateDownload.HelpText = "This option should only be enabled if you are currently using a <b>Proxy Server</b> and/or experiencing difficulties using the default download method.";
            helpLinkAlternateDownload.PreferredHelpDialogSize = new System.Drawing.Size(400, 200);

            helpDomain.HelpText = "For customers who have multiple domains, this User Domain option allows you to set " +
                                  "an elevated security user on each domain with the same username and password.  " +
                                  "The domain that is used for the elevated security will be filled in with the domain " +
                                  "associated with the logged in Windows user.  (customers with only one domain should specify a domain to reduce risk of unauthorized program updates)";

            linkUser.LinkClicked += linkUser_LinkClicked;
            linkPassword.LinkClicked += linkPassword_LinkClicked;

            // Runs once per committed control. Setting e.Cancel in the handler rejects that
            // control's new value.
            CommitControlData += ElevatedSecurityAccessSettingsForm_CommitControlData;

            txtDomain.TextChanged += txtDomain_TextChanged;

            rbUserDomain.CheckedChanged += rbCheckedChanged;
            rbSpecificDomain.CheckedChanged += rbCheckedChanged;
        }

        #endregion

        #region Events

        void txtDomain_TextChanged(object sender, EventArgs e)
        {
            // Domain text is not data-bound, so the form is flagged as edited by hand.
            ObjectEditMode = ObjectEditMode.Edit;
        }

        void rbCheckedChanged(object sender, EventArgs e)
        {
            ObjectEditMode = ObjectEditMode.Edit;
            UpdateDomainInfo();
        }

        /// <summary>
        /// When User Domain is selected, the domain box is blanked and disabled, so an empty domain
        /// name is what gets saved.
        /// </summary>
        void UpdateDomainInfo()
        {
            if (!rbSpecificDomain.Checked)
            {
                txtDomain.Text = string.Empty;
            }

            txtDomain.Enabled = (rbSpecificDomain.Checked);
        }

        /// <summary>
        /// Emptying the SecureString makes UpdateControls see length 0. That unlocks txtPassword
        /// for a new entry and disables this link until the new value is committed.
        /// </summary>
        void linkPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtPassword.Text = string.Empty;
            adminPwd = new SecureString();
            UpdateControls();
        }

        void linkUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtUserName.Text = string.Empty;
            adminName = new SecureString();
            UpdateControls();
        }

        void ElevatedSecurityAccessSettingsForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if (control == txtPassword)
            {
                // Converts the typed text into the working SecureString, so later UpdateControls
                // calls judge the field by what was typed.
                adminPwd = ElevatedSecurityTools.AssignSecureString(txtPassword.Text);
            }
            else if (control == txtUserName)
            {
                adminName = ElevatedSecurityTools.AssignSecureString(txtUserName.Text);
            }

            // A confirmation is asked only when the box is being turned on; turning it off commits
            // without a prompt. Anything but Yes cancels the commit.
            if (control.Equals(cbUacAlternateMethod))
            {
                if (cbUacAlternateMethod.Checked)
                {
                    string messageToUser = String.Format("You are about to enable an alternate method of launching program updates for BS&&A Applications. This alternate method is recommended only if you are experiencing issues with the standard method.\n\nAre you sure you wish to continue?");
                    if (BMessageBox.ShowCheckBoxConfirmation(messageToUser, "Enable Alternate Update Routine", String.Format(@"I have verified that I wish to use the alternate update routine.")) != DialogResult.Yes)
                    {
                       e.Cancel = true;
                    }
                }
            }

            UpdateControls();
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Returning false stops the save and leaves the form open. The domain check applies only
        /// when the box is editable and enabled, meaning allow is checked and Specific Domain is
        /// selected. The user name and password checks apply only while their boxes are unlocked.
        /// </summary>
        public override bool OnObjectSaving()
        {
            if (!txtDomain.ReadOnly && txtDomain.Enabled && String.IsNullOrWhiteSpace(txtDomain.Text)) {
                BalloonTip.Show(this.txtDomain, BalloonTipType.MessageBalloon, "Error", "Please enter domain.", BalloonAlignment.BottomRight, BalloonTipIcon.Warning);
                return false;
            }
            
            
            if (!txtUserName.ReadOnly && String.IsNullOrWhiteSpace(txtUserName.Text))
            {
                BalloonTip.Show(this.txtUserName, BalloonTipType.MessageBalloon, "Error", "Please enter username.", BalloonAlignment.BottomRight, BalloonTipIcon.Warning);
                return false;
            }
            if (!txtPassword.ReadOnly && String.IsNullOrWhiteSpace(txtPassword.Text))
            {
                BalloonTip.Show(this.txtPassword, BalloonTipType.MessageBalloon, "Error", "Please enter password.", BalloonAlignment.BottomRight, BalloonTipIcon.Warning);
                return false;
            }

            // This is empty when User Domain is chosen or allow is unchecked, because
            // UpdateDomainInfo and UpdateControls blank the box.
            ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainName = txtDomain.Text;

            if (rbSpecificDomain.Checked)
            {
                ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainTypeSetting = 0;
            }
            else {
                ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainTypeSetting = 1;
            }

            // If allow is unchecked, UpdateControls has already reset both fields to empty
            // SecureStrings, so empty credentials are written.
            bool retVal = ElevatedSecurityTools.SaveAdminUserAndPasswordToDB(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo, 
                adminName, adminPwd);

            // The settings are saved and the base save runs only after the credentials were
            // stored. Otherwise false is returned and nothing else is saved.
            if (retVal)
            {
                BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
                return base.OnObjectSaving();
            }

            return retVal;
        }

        /// <summary>
        /// The three text boxes are cleared of bindings first. Only the password and user name are
        /// relinked; the domain is read and written by hand in OnObjectLoaded and OnObjectSaving.
        /// </summary>
        public override void SetupBinding()
        {
            base.SetupBinding();

            txtPassword.DataBindings.Clear();
            txtUserName.DataBindings.Clear();
            txtDomain.DataBindings.Clear();

            AddObjectLink(txtPassword, "ElevatedSecurityPasswordRepresentation");
            AddObjectLink(txtUserName, "ElevatedSecurityUserNameRepresentation");
            AddObjectLink(cbAllowElevated, "AllowUsersToRunAsAdmin");

            AddObjectLink(cbUacAlternateMethod, "UseAlternateUacRoutine");

            AddObjectLink(ckUseWin32FTP, "UseWin32FTP");
        }

        /// <summary>
        /// The domain fields are applied after the base load, then the dependent controls are
        /// refreshed from them.
        /// </summary>
        public override void OnObjectLoaded()
        {
            base.OnObjectLoaded();
            txtDomain.Text = ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainName;
            if (ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainTypeSetting == 0)
            {
                rbSpecificDomain.Checked = true;
            }
            else
            {
                rbUserDomain.Checked = true;
            }
            UpdateDomainInfo();
            UpdateControls();
        }

        /// <summary>
        /// Reloads the stored credentials so edits still held only in the SecureString fields are
        /// dropped.
        /// </summary>
        public override void OnObjectCanceled()
        {
            base.OnObjectCanceled();
            GetUserAndPassFromDb();
            UpdateControls();
        }

        #endregion

        #region Implementation

        void GetUserAndPassFromDb()
        {
            adminPwd = ElevatedSecurityTools.GetActualAdminPassword(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo);
            adminName = ElevatedSecurityTools.GetActualAdminUsername(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo);
        }

        /// <summary>
        /// Order matters. The domain is blanked for User Domain first. Clearing allow then empties
        /// both credentials, the domain and the alternate-method box before the read-only states
        /// are worked out.
        /// </summary>
        void UpdateControls()
        {

            if (rbUserDomain.Checked)
            {
                txtDomain.Text = string.Empty;
            }

            if (!(cbAllowElevated.Checked))
            {
                adminName = new SecureString();
                adminPwd = new SecureString();
                txtDomain.Text = string.Empty;
                cbUacAlternateMethod.Checked = false;
            }

            txtDomain.ReadOnly = !(cbAllowElevated.Checked);

            cbUacAlternateMethod.ReadOnly = !(cbAllowElevated.Checked);

            //customize appearance and behavior
            if (cbAllowElevated.Checked)
            {
                // Example: a stored 8-character password makes the box read-only and enables "Edit
                // Password". After the link is clicked the length is 0, so the box becomes
                // editable and the link is disabled.
                txtPassword.ReadOnly = (adminPwd.Length > 0);
                txtUserName.ReadOnly = (adminName.Length > 0);
                linkPassword.Enabled = txtPassword.ReadOnly;
                linkUser.Enabled = txtUserName.ReadOnly;
            }
            else
            {
                txtPassword.ReadOnly = !(cbAllowElevated.Checked);
                txtUserName.ReadOnly = !(cbAllowElevated.Checked);
                linkPassword.Enabled = false;
                linkUser.Enabled = false;
            }
            
            // The box receives a representation built from "*" or from an empty string, never the
            // real password. So for a stored password the text is non-empty and save validation
            // passes.
            txtPassword.Text = ElevatedSecurityTools.GetSecureStringRepresentation(((adminPwd.Length == 0) ? string.Empty : "*"));
            // The user name is shown as plain text.
            txtUserName.Text = adminName.ConvertToUnsecureString();
        }

        #endregion

        #region Designer Junk

        /// <summary>
        /// Disposes designer components before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Domain, user name and password sit in a table with their links in the
        /// fourth column. The download-method checkbox and its help link sit below the table.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanbeLia.UserManagement.Forms.ElevatedSecurityAccessSettingsForm));
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.cbAllowElevated = new LanbeLia.Controls.Common.BCheckBox();
            this.helpLink1 = new LanbeLia.Controls.Common.HelpLink();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.helpDomain = new LanbeLia.Controls.Common.HelpLink();
            this.linkPassword = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkUser = new LanbeLia.Controls.Common.BLinkLabel();
            this.txtPassword = new LanbeLia.Controls.Common.BTextBox();
            this.txtUserName = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.txtDomain = new LanbeLia.Controls.Common.BTextBox();
            this.rbSpecificDomain = new LanbeLia.Controls.Common.BRadioButton();
            this.rbUserDomain = new LanbeLia.Controls.Common.BRadioButton();
            this.cbUacAlternateMethod = new LanbeLia.Controls.Common.BCheckBox();
            this.ckUseWin32FTP = new LanbeLia.Controls.Common.BCheckBox();
            this.helpLinkAlternateDownload = new LanbeLia.Controls.Common.HelpLink();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 215);
            this.panelSaveCancel.Size = new System.Drawing.Size(472, 49);
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(104, 66);
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(23, 80);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(59, 13);
            this.bLabel1.TabIndex = 9;
            this.bLabel1.Text = "Username:";
            // 
            // bLabel2
            // 
            this.bLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(25, 107);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(57, 13);
            this.bLabel2.TabIndex = 10;
            this.bLabel2.Text = "Password:";
            // 
            // cbAllowElevated
            // 
            this.cbAllowElevated.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAllowElevated.AutoSize = true;
            this.bTableLayoutPanel1.SetColumnSpan(this.cbAllowElevated, 3);
            this.cbAllowElevated.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAllowElevated.Location = new System.Drawing.Point(3, 3);
            this.cbAllowElevated.Name = "cbAllowElevated";
            this.cbAllowElevated.ReadOnly = false;
            this.cbAllowElevated.Size = new System.Drawing.Size(335, 17);
            this.cbAllowElevated.TabIndex = 0;
            this.cbAllowElevated.Text = "Allow users to run JALTARO program updates with elevated privileges";
            this.cbAllowElevated.UseVisualStyleBackColor = true;
            // 
            // helpLink1
            // 
            this.helpLink1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.helpLink1.AssociatedControl = this.cbAllowElevated;
            this.helpLink1.AutoSize = true;
            this.helpLink1.BackColor = System.Drawing.Color.Transparent;
            this.helpLink1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLink1.Font = new System.Drawing.Font("Tahoma", 7F);
            this.helpLink1.HelpText = resources.GetString("helpLink1.HelpText");
            this.helpLink1.LinkText = "HELP";
            this.helpLink1.Location = new System.Drawing.Point(363, 5);
            this.helpLink1.Name = "helpLink1";
            this.helpLink1.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
            this.helpLink1.Size = new System.Drawing.Size(29, 12);
            this.helpLink1.TabIndex = 1;
            this.helpLink1.Text = "HELP";
            this.helpLink1.UseDefaultFont = true;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 4;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.bTableLayoutPanel1.Controls.Add(this.helpDomain, 3, 1);
            this.bTableLayoutPanel1.Controls.Add(this.cbAllowElevated, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.helpLink1, 3, 0);
            this.bTableLayoutPanel1.Controls.Add(this.linkPassword, 3, 4);
            this.bTableLayoutPanel1.Controls.Add(this.linkUser, 3, 3);
            this.bTableLayoutPanel1.Controls.Add(this.txtPassword, 1, 4);
            this.bTableLayoutPanel1.Controls.Add(this.txtUserName, 1, 3);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel2, 0, 4);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 3);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel3, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.txtDomain, 2, 1);
            this.bTableLayoutPanel1.Controls.Add(this.rbSpecificDomain, 1, 1);
            this.bTableLayoutPanel1.Controls.Add(this.rbUserDomain, 1, 2);
            this.bTableLayoutPanel1.Controls.Add(this.cbUacAlternateMethod, 1, 5);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 6;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(448, 173);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // helpDomain
            // 
            this.helpDomain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.helpDomain.AssociatedControl = this.cbAllowElevated;
            this.helpDomain.AutoSize = true;
            this.helpDomain.BackColor = System.Drawing.Color.Transparent;
            this.helpDomain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpDomain.Font = new System.Drawing.Font("Tahoma", 7F);
            this.helpDomain.HelpText = "";
            this.helpDomain.LinkText = "HELP";
            this.helpDomain.Location = new System.Drawing.Point(363, 30);
            this.helpDomain.Name = "helpDomain";
            this.helpDomain.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
            this.helpDomain.Size = new System.Drawing.Size(29, 12);
            this.helpDomain.TabIndex = 14;
            this.helpDomain.Text = "HELP";
            this.helpDomain.UseDefaultFont = true;
            // 
            // linkPassword
            // 
            this.linkPassword.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkPassword.AutoSize = true;
            this.linkPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkPassword.LinkColor = System.Drawing.Color.Green;
            this.linkPassword.Location = new System.Drawing.Point(363, 107);
            this.linkPassword.Name = "linkPassword";
            this.linkPassword.Size = new System.Drawing.Size(74, 13);
            this.linkPassword.TabIndex = 7;
            this.linkPassword.TabStop = true;
            this.linkPassword.Text = "Edit Password";
            // 
            // linkUser
            // 
            this.linkUser.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkUser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkUser.AutoSize = true;
            this.linkUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkUser.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUser.LinkColor = System.Drawing.Color.Green;
            this.linkUser.Location = new System.Drawing.Point(363, 80);
            this.linkUser.Name = "linkUser";
            this.linkUser.Size = new System.Drawing.Size(50, 13);
            this.linkUser.TabIndex = 5;
            this.linkUser.TabStop = true;
            this.linkUser.Text = "Edit User";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.BackColor = System.Drawing.SystemColors.Window;
            this.bTableLayoutPanel1.SetColumnSpan(this.txtPassword, 2);
            this.txtPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.ForeColor = System.Drawing.Color.Maroon;
            this.txtPassword.Location = new System.Drawing.Point(88, 103);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPassword.Size = new System.Drawing.Size(269, 21);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserName.BackColor = System.Drawing.SystemColors.Window;
            this.bTableLayoutPanel1.SetColumnSpan(this.txtUserName, 2);
            this.txtUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.ForeColor = System.Drawing.Color.Maroon;
            this.txtUserName.Location = new System.Drawing.Point(88, 76);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtUserName.Size = new System.Drawing.Size(269, 21);
            this.txtUserName.TabIndex = 4;
            // 
            // bLabel3
            // 
            this.bLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(36, 30);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(46, 13);
            this.bLabel3.TabIndex = 13;
            this.bLabel3.Text = "Domain:";
            // 
            // txtDomain
            // 
            this.txtDomain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDomain.BackColor = System.Drawing.SystemColors.Window;
            this.txtDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDomain.ForeColor = System.Drawing.Color.Maroon;
            this.txtDomain.Location = new System.Drawing.Point(193, 26);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDomain.Size = new System.Drawing.Size(164, 21);
            this.txtDomain.TabIndex = 2;
            // 
            // rbSpecificDomain
            // 
            this.rbSpecificDomain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbSpecificDomain.AutoSize = true;
            this.rbSpecificDomain.BackColor = System.Drawing.Color.Transparent;
            this.rbSpecificDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSpecificDomain.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbSpecificDomain.Location = new System.Drawing.Point(88, 28);
            this.rbSpecificDomain.Name = "rbSpecificDomain";
            this.rbSpecificDomain.ReadOnly = false;
            this.rbSpecificDomain.SelectedValue = null;
            this.rbSpecificDomain.Size = new System.Drawing.Size(99, 17);
            this.rbSpecificDomain.TabIndex = 1;
            this.rbSpecificDomain.TabStop = true;
            this.rbSpecificDomain.Text = "Specific Domain";
            this.rbSpecificDomain.UseVisualStyleBackColor = false;
            this.rbSpecificDomain.Value = "Specific Domain";
            // 
            // rbUserDomain
            // 
            this.rbUserDomain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbUserDomain.AutoSize = true;
            this.rbUserDomain.BackColor = System.Drawing.Color.Transparent;
            this.rbUserDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUserDomain.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbUserDomain.Location = new System.Drawing.Point(88, 53);
            this.rbUserDomain.Name = "rbUserDomain";
            this.rbUserDomain.ReadOnly = false;
            this.rbUserDomain.SelectedValue = null;
            this.rbUserDomain.Size = new System.Drawing.Size(85, 17);
            this.rbUserDomain.TabIndex = 3;
            this.rbUserDomain.TabStop = true;
            this.rbUserDomain.Text = "User Domain";
            this.rbUserDomain.UseVisualStyleBackColor = false;
            this.rbUserDomain.Value = "User Domain";
            // 
            // cbUacAlternateMethod
            // 
            this.cbUacAlternateMethod.AutoSize = true;
            this.bTableLayoutPanel1.SetColumnSpan(this.cbUacAlternateMethod, 2);
            this.cbUacAlternateMethod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUacAlternateMethod.Location = new System.Drawing.Point(88, 130);
            this.cbUacAlternateMethod.Name = "cbUacAlternateMethod";
            this.cbUacAlternateMethod.ReadOnly = false;
            this.cbUacAlternateMethod.Size = new System.Drawing.Size(216, 17);
            this.cbUacAlternateMethod.TabIndex = 15;
            this.cbUacAlternateMethod.Text = "Launch updates using alternate method";
            this.cbUacAlternateMethod.UseVisualStyleBackColor = true;
            // 
            // ckUseWin32FTP
            // 
            this.ckUseWin32FTP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckUseWin32FTP.AutoSize = true;
            this.ckUseWin32FTP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckUseWin32FTP.Location = new System.Drawing.Point(15, 191);
            this.ckUseWin32FTP.Name = "ckUseWin32FTP";
            this.ckUseWin32FTP.ReadOnly = false;
            this.ckUseWin32FTP.Size = new System.Drawing.Size(303, 17);
            this.ckUseWin32FTP.TabIndex = 0;
            this.ckUseWin32FTP.Text = "Use alternative method for downloading program updates";
            this.ckUseWin32FTP.UseVisualStyleBackColor = true;
            // 
            // helpLinkAlternateDownload
            // 
            this.helpLinkAlternateDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpLinkAlternateDownload.AssociatedControl = null;
            this.helpLinkAlternateDownload.AutoSize = true;
            this.helpLinkAlternateDownload.BackColor = System.Drawing.Color.Transparent;
            this.helpLinkAlternateDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLinkAlternateDownload.Font = new System.Drawing.Font("Tahoma", 7F);
            this.helpLinkAlternateDownload.HelpText = null;
            this.helpLinkAlternateDownload.LinkText = "HELP";
            this.helpLinkAlternateDownload.Location = new System.Drawing.Point(375, 194);
            this.helpLinkAlternateDownload.Name = "helpLinkAlternateDownload";
            this.helpLinkAlternateDownload.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
            this.helpLinkAlternateDownload.Size = new System.Drawing.Size(29, 12);
            this.helpLinkAlternateDownload.TabIndex = 1;
            this.helpLinkAlternateDownload.Text = "HELP";
            this.helpLinkAlternateDownload.UseDefaultFont = true;
            // 
            // ElevatedSecurityAccessSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 264);
            this.Controls.Add(this.helpLinkAlternateDownload);
            this.Controls.Add(this.ckUseWin32FTP);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "ElevatedSecurityAccessSettingsForm";
            this.ShowAuditButton = true;
            this.Text = "Program Update Security Settings";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.Controls.SetChildIndex(this.ckUseWin32FTP, 0);
            this.Controls.SetChildIndex(this.helpLinkAlternateDownload, 0);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
