/*
 * A modal WinForms dialog that sets a user's password, either changing it for an existing user or
 * collecting the first password for a new user. The constructor configures the three password
 * boxes from the administration settings, and the Save button runs SavePassword. SavePassword
 * checks permission, verifies the current password, matches the new password against its
 * confirmation, applies the password rules and the reuse history, and then stores the password.
 * For an existing user it writes the password, an audit record and a history row to the admin
 * database. For a new user it only keeps the text in Password, which the caller reads once
 * DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Tools;

using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Internal
{
    /// <summary>
    /// The casing rule appears in three places: the constructor's text box setup, the comparison in
    /// SavePassword, and the value that is finally stored. All three use the same settings test, so
    /// they must be kept in step.
    /// </summary>
    public class ChangeUserPassword : BRALANORForm
    {
        /// <summary>
        /// A negative id marks a new user who has no account yet. It disables the current password
        /// field, skips the permission check, and sends SavePassword down the branch that only
        /// fills Password.
        /// </summary>
        public int userId = -1;
        /// <summary>
        /// When false, the current password box is disabled and SavePassword does not authenticate
        /// the existing password.
        /// </summary>
        private bool requireCurrentPassword = true;
        /// <summary>
        /// Passing false lets a caller allow one user to change another user's password without
        /// being an Enterprise Administrator.
        /// </summary>
        private bool _userMustBeEnterpriseAdminToChangeAnotherUsersPassword = true;

        /// <summary>
        /// Filled only on the new-user path of SavePassword, with the entered text upper-cased when
        /// passwords are case-insensitive. Otherwise it stays empty.
        /// </summary>
        private string _Password = string.Empty;
        public string Password
        {
            get { return _Password; }
        }

        /// <summary>
        /// InitializeComponent must run first, because the designer sets every password box to
        /// upper case and the code below overrides that setting.
        /// </summary>
        public ChangeUserPassword(string userName, int userId, bool requireCurrentPassword, bool userMustBeEnterpriseAdminToChangeAnotherUsersPassword = true)
        {
            InitializeComponent();

            this.requireCurrentPassword = requireCurrentPassword;

            rtUserName.Text = userName;
            this.userId = userId;
            _userMustBeEnterpriseAdminToChangeAnotherUsersPassword = userMustBeEnterpriseAdminToChangeAnotherUsersPassword;

            // Passwords are treated as case-insensitive unless requirements and case sensitivity
            // are both on. In that mode both new password boxes force upper case as the user
            // types.
            if (!ApplicationGlobal.AdministrationSettings.UsePasswordRequirements ||
                !ApplicationGlobal.AdministrationSettings.UseCaseSensitivePasswords)
            {
                tbConfirmNewPassword.CharacterCasing = CharacterCasing.Upper;
                tbNewPassword.CharacterCasing = CharacterCasing.Upper;
            }
            else
            {
                tbConfirmNewPassword.CharacterCasing = CharacterCasing.Normal;
                tbNewPassword.CharacterCasing = CharacterCasing.Normal;

                tbConfirmNewPassword.IgnoreForceCaps = true;
                tbNewPassword.IgnoreForceCaps = true;

                // Caps lock hints are wired only in case-sensitive mode. When input is forced to
                // upper case, caps lock has no effect on the result.
                this.EditModeChanged += ChangeUserPassword_EditModeChanged;

                tbNewPassword.KeyDown += Password_KeyDown;
                tbConfirmNewPassword.KeyDown += Password_KeyDown;
            }

            // The current password is always typed as entered, because it is checked against the
            // stored credentials, not against the new password rules.
            tbCurrentPassword.IgnoreForceCaps = true;
            tbCurrentPassword.CharacterCasing = CharacterCasing.Normal;

            // Either condition disables the current password box: a new user has no password yet,
            // or the caller chose not to require one.
            if (userId < 0)
            {
                bLabel2.Enabled = false;
                tbCurrentPassword.Enabled = false;
            }

            if (!requireCurrentPassword)
            {
                bLabel2.Enabled = false;
                tbCurrentPassword.Enabled = false;
            }
        }

        /// <summary>
        /// Each failed check returns early and leaves the dialog open, except the permission
        /// failure, which sets Cancel. Only a run that passes every check reaches DialogResult = OK
        /// at the end.
        /// </summary>
        void SavePassword()
        {
            // if userId is -1, this means we are dealing with the initial password entry for a new user
            // (and not an invalid user account already created

            // do security check - see if the user has permission to change another users password
            if (userId >= 0)
            {
                // The check is skipped when the dialog is owned by the Login form.
                if (Owner == null ||
                    (Owner != null && Owner.GetType() != typeof(Login)))
                {
                    // For example, a non-administrator with Id 5 who opens the dialog for user 7,
                    // with the flag left true, is refused. The same user editing their own account
                    // (userId 5) is allowed.
                    if (!ApplicationGlobal.User.EnterpriseAdministrator &&
                        _userMustBeEnterpriseAdminToChangeAnotherUsersPassword &&
                        userId != ApplicationGlobal.User.Id)
                    {
                        BMessageBox.Show("Did not update password.  You must be an Enterprise Administrator in order to change another user's password.", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            }

            // The provider is used only to build the database-specific UserID condition for the
            // history query.
            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings
                                                                                     .AdminConnectionInformation.DBType);

            // they enter current password when adding a user with thier login, in some cases
            if (requireCurrentPassword)
            {
                // first test the old password before allowing a change
                string currentPassword = tbCurrentPassword.Text;
                // The current password is confirmed by authenticating a separate User object with
                // the displayed user name, leaving the session user untouched.
                User user = new User();
                user.Authenticate(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                                  rtUserName.Text,
                                  currentPassword,
                                  false,
                                  ApplicationGlobal.ApplicationConstants.ApplicationType,
                                  ApplicationGlobal.AdministrationSettings);

                // On failure all three boxes are cleared, so the user starts over.
                if (!user.Authenticated)
                {
                    BalloonTip.Show(tbCurrentPassword, "Error",
                                    "The current password you entered does not match, please enter current password again.");
                    tbCurrentPassword.Text = string.Empty;
                    tbNewPassword.Text = string.Empty;
                    tbConfirmNewPassword.Text = string.Empty;
                    return;
                }
            }

            // The comparison runs on upper-cased copies when passwords are case-insensitive, so
            // "abc" and "ABC" count as a match in that mode.
            string password = tbNewPassword.Text;
            string confirmPassword = tbConfirmNewPassword.Text;

            if (!ApplicationGlobal.AdministrationSettings.UsePasswordRequirements ||
                !ApplicationGlobal.AdministrationSettings.UseCaseSensitivePasswords)
            {
                password = password.ToUpper();
                confirmPassword = confirmPassword.ToUpper();
            }

            // Check to see if New and Confirm passwords match
            if (password != confirmPassword)
            {
                string message = "The new password you entered does not match, please enter new password again.";
                string title = "Error";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tbNewPassword, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.TopMiddle,
                                  BalloonTipIcon.Error);
                balloonTip.Show();

                tbCurrentPassword.Text = string.Empty;
                tbNewPassword.Text = string.Empty;
                tbConfirmNewPassword.Text = string.Empty;
                return;
            }

            // Check to see if the new password meets the password requirements

            string passwordValue = tbNewPassword.Text.Trim();
            // The rule check uses the trimmed new password. An error code that reports failure is
            // displayed and stops the save.
            ErrorCode validationErrorCode =
                User.VerifyValidPassword(passwordValue, ApplicationGlobal.AdministrationSettings);
            if (!validationErrorCode.Success)
            {
                MiscTools.DisplayError(validationErrorCode, false, false);
                return;
            }

            // The empty-password prompt appears only when requirements are off or empty passwords
            // are explicitly allowed. Answering No leaves the dialog open with the entered values.
            if (passwordValue.Length == 0)
            {
                if (!ApplicationGlobal.AdministrationSettings.UsePasswordRequirements ||
                    ApplicationGlobal.AdministrationSettings.PasswordAllowEmptyPassword)
                {
                    if (BMessageBox.Show("You have not entered a new password value, if you continue the password will be set to nothing.  Do you wish to continue?", "Empty Password",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // Reuse is checked only when requirements are on and reuse is disallowed. The new text
            // is hashed with User.HashPassword and compared with each stored hash for this user,
            // and the first match rejects the password.
            if (ApplicationGlobal.AdministrationSettings.UsePasswordRequirements &&
                !ApplicationGlobal.AdministrationSettings.AllowUsersToReusePasswords)
            {
                DataTable userpwHistorydt = MelveTor.Tools.DataTools.GetDataTable(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                                                      "SELECT * From UserPasswordHistory where " + provider.DelimitEqual("UserPasswordHistory", "UserID", userId));

                string pass = User.HashPassword(tbNewPassword.Text);
                bool allowPassword = true;
                foreach (DataRow r in userpwHistorydt.Rows)
                {
                    string userPassword = MelveTor.Tools.DataTools.ToType<string>(r["password"]);
                    if (userPassword == pass)
                    {
                        allowPassword = false;
                        break;
                    }
                }
                if (!allowPassword)
                {
                    string messageFinal = "You have already used the password you have entered and may not use it again.  Please enter a new password.";
                    string title = "Error";

                    BalloonTip balloonTip = BalloonTip.GetBallonTip();
                    balloonTip.Format(tbCurrentPassword, BalloonTipType.MessageBalloon, title, messageFinal, BalloonAlignment.TopMiddle,
                                      BalloonTipIcon.Error);
                    balloonTip.Show();

                    tbCurrentPassword.Text = string.Empty;
                    tbNewPassword.Text = string.Empty;
                    tbConfirmNewPassword.Text = string.Empty;
                    return;
                }
            }

            // all security checks passed, save the password
            if (userId >= 0)
            {
                // The stored value follows the same casing rule as the comparison, so in
                // case-insensitive mode "abc" is saved as "ABC".
                string passwordFinal = tbNewPassword.Text;
                if (!ApplicationGlobal.AdministrationSettings.UsePasswordRequirements ||
                    !ApplicationGlobal.AdministrationSettings.UseCaseSensitivePasswords)
                {
                    passwordFinal = passwordFinal.ToUpper();
                }

                string newHashedPassword = string.Empty;
                // UpdatePassword hands back the hashed value through the ref argument. That hash
                // is reused for the session user and for the history row, so the plain text is not
                // written to the history.
                bool success = User.UpdatePassword(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, userId,
                                                   passwordFinal, ref newHashedPassword);

                if (success)
                {

                    // Keeps the in-memory session user's hash in step when users change their own
                    // password.
                    if (userId == ApplicationGlobal.User.Id)
                    {
                        // original code did not update current user password...figure we should
                        ApplicationGlobal.User.Password = newHashedPassword;
                    }


                    // The column names must match the UserPasswordHistory table, whose password
                    // column the reuse check reads.
                    Dictionary<string, object> columnValues = new Dictionary<string, object>();
                    columnValues.Add("UserName", rtUserName.Text);
                    columnValues.Add("UserID", userId);
                    columnValues.Add("password", newHashedPassword);
                    // The audit detail records the change with "[Hidden]" as both old and new
                    // values, so no password appears in the audit trail.
                    try
                    {
                        // Create the audit record for password change
                        AuditDetailItem detail = new AuditDetailItem(0,
                            "Users",
                            "password",
                            "Password Changed",
                            "[Hidden]",
                            "[Hidden]",
                            AuditTypes.UpdateRecord);
                        detail.DisplayColumnName = "Password";
                        detail.ReferenceId = userId;
                        AuditRecord auditRecord = new AuditRecord();
                        auditRecord.AuditDate = DateTime.Now;
                        auditRecord.AuditType = AuditTypes.UpdateRecord;
                        auditRecord.Description = "Password Changed";
                        auditRecord.Details.Add(detail);
                        auditRecord.ReferenceId = userId;
                        auditRecord.ReferenceField1 = rtUserName.Text;
                        auditRecord.ReferenceFieldLabel1 = "User Name";
                        auditRecord.ReferenceTable = "Users";
                        auditRecord.UserName = ApplicationGlobal.User.Username;

                        DatabaseConnectionInformation connInfo =
                            ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
                        // The audit record and the history row go through one transaction, and
                        // Commit is reached only after both inserts return. Any exception here is
                        // caught below and the save still counts as done.
                        using (LanbeLia.Data.SqlClient.LorreviaConnection connection = new LanbeLia.Data.SqlClient.LorreviaConnection(connInfo.DBType, connInfo.ConnectionString))
                        {
                            connection.Open();
                            IDbTransaction transaction = connection.BeginTransaction();
                            MelveTor.Data.Auditing.AuditManager.InsertAuditRecord(auditRecord, connection,
                                                                                    transaction);
                            MelveTor.Tools.DataTools.InsertRecord(connection, transaction, "UserPasswordHistory", columnValues);
                            transaction.Commit();
                        }

                    }
                    catch
                    {
                        // if there was a failure storing the password history, just scrub it, not a huge deal if fails
                    }

                    // This message is shown whether or not the audit and history writes succeeded,
                    // because their failure is swallowed above.
                    BMessageBox.Show("Password updated successfully!", "Password Changed", MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                }
                else
                {
                    BMessageBox.Show("Error:  Failed attempting to update password.", "Error",
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // it is new user, we need this to put on the load record, so put back in as was before
                _Password = tbNewPassword.Text;

                // A new user has no account to update yet, so the text is kept in Password for the
                // caller and nothing is written to the database here.
                if (!ApplicationGlobal.AdministrationSettings.UsePasswordRequirements ||
                    !ApplicationGlobal.AdministrationSettings.UseCaseSensitivePasswords)
                {
                    _Password = _Password.ToUpper();
                }
            }

            // Setting DialogResult on a modal form closes it and tells the caller the password was
            // accepted.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Pressing Caps Lock in either new password box shows or hides the warning balloon,
        /// according to the key state after the press.
        /// </summary>
        void Password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Capital)
            {
                if (KeyPressManager.IsCapsLockKeyOn())
                {
                    BalloonTipParams btParams = new BalloonTipParams(ControlManager.GetFocusedControl(), "CAPS LOCK ON", "You currently have the caps-lock key on.");
                    BalloonTip.Show(btParams);
                }
                else
                {
                    BalloonTip balloonTip = BalloonTip.GetBallonTip();
                    balloonTip.Hide();
                }
            }
        }

        /// <summary>
        /// Raised by the base form when edit mode changes. Entering edit mode with caps lock on
        /// shows the warning, and leaving edit mode hides any balloon.
        /// </summary>
        void ChangeUserPassword_EditModeChanged(bool editMode)
        {
            if (editMode)
            {
                if (KeyPressManager.IsCapsLockKeyOn())
                {
                    BalloonTipParams btParams = new BalloonTipParams(ControlManager.GetFocusedControl(), "CAPS LOCK ON", "You currently have the caps-lock key on.");
                    BalloonTip.Show(btParams);
                }
            }
            else
            {
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Hide();
            }
        }

        /// <summary>
        /// Closes without saving; Password stays empty for a new user.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSavePassword_Click(object sender, EventArgs e)
        {
            SavePassword();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container, then lets the base form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table (labels left, fields right) with rows for user name,
        /// current, new and confirm password. It also places a right-to-left button row below a
        /// bevel line.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbNewPassword = new LanbeLia.Controls.Common.BTextBox();
            this.tbConfirmNewPassword = new LanbeLia.Controls.Common.BTextBox();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.label3 = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.rtUserName = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnCancel = new LanbeLia.Controls.Common.BButton();
            this.btnSavePassword = new LanbeLia.Controls.Common.BButton();
            this.bFlowLayoutPanel1 = new LanbeLia.Controls.Common.BFlowLayoutPanel();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.tbCurrentPassword = new LanbeLia.Controls.Common.BTextBox();
            this.bFlowLayoutPanel1.SuspendLayout();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbNewPassword
            // 
            this.tbNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNewPassword.BackColor = System.Drawing.SystemColors.Window;
            this.tbNewPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbNewPassword.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbNewPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNewPassword.ForeColor = System.Drawing.Color.Maroon;
            this.tbNewPassword.Location = new System.Drawing.Point(130, 48);
            this.tbNewPassword.MaxLength = 50;
            this.tbNewPassword.Name = "tbNewPassword";
            this.tbNewPassword.PasswordChar = '•';
            this.tbNewPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNewPassword.Size = new System.Drawing.Size(203, 20);
            this.tbNewPassword.TabIndex = 5;
            // 
            // tbConfirmNewPassword
            // 
            this.tbConfirmNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbConfirmNewPassword.BackColor = System.Drawing.SystemColors.Window;
            this.tbConfirmNewPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbConfirmNewPassword.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbConfirmNewPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbConfirmNewPassword.ForeColor = System.Drawing.Color.Maroon;
            this.tbConfirmNewPassword.Location = new System.Drawing.Point(130, 75);
            this.tbConfirmNewPassword.MaxLength = 50;
            this.tbConfirmNewPassword.Name = "tbConfirmNewPassword";
            this.tbConfirmNewPassword.PasswordChar = '•';
            this.tbConfirmNewPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbConfirmNewPassword.Size = new System.Drawing.Size(203, 20);
            this.tbConfirmNewPassword.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(43, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "New Password:";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(3, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Confirm New Password:";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 120);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(332, 2);
            this.bevelLine1.TabIndex = 7;
            this.bevelLine1.TabStop = false;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(65, 3);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(59, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Username:";
            // 
            // rtUserName
            // 
            this.rtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtUserName.AutoSize = true;
            this.rtUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtUserName.ForeColor = System.Drawing.Color.Navy;
            this.rtUserName.Location = new System.Drawing.Point(130, 3);
            this.rtUserName.Margin = new System.Windows.Forms.Padding(3);
            this.rtUserName.Name = "rtUserName";
            this.rtUserName.Size = new System.Drawing.Size(203, 13);
            this.rtUserName.TabIndex = 1;
            this.rtUserName.Text = "<none>";
            this.rtUserName.UseMnemonic = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(126, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSavePassword
            // 
            this.btnSavePassword.AutoSize = true;
            this.btnSavePassword.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSavePassword.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSavePassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSavePassword.ForeColor = System.Drawing.Color.Black;
            this.btnSavePassword.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSavePassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSavePassword.Location = new System.Drawing.Point(6, 3);
            this.btnSavePassword.Name = "btnSavePassword";
            this.btnSavePassword.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnSavePassword.ReadOnly = false;
            this.btnSavePassword.Size = new System.Drawing.Size(114, 23);
            this.btnSavePassword.TabIndex = 2;
            this.btnSavePassword.Text = "&Save Password";
            this.btnSavePassword.UseVisualStyleBackColor = false;
            this.btnSavePassword.Click += new System.EventHandler(this.btnSavePassword_Click);
            // 
            // bFlowLayoutPanel1
            // 
            this.bFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bFlowLayoutPanel1.AutoSize = true;
            this.bFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bFlowLayoutPanel1.Controls.Add(this.btnCancel);
            this.bFlowLayoutPanel1.Controls.Add(this.btnSavePassword);
            this.bFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.bFlowLayoutPanel1.Location = new System.Drawing.Point(140, 127);
            this.bFlowLayoutPanel1.Name = "bFlowLayoutPanel1";
            this.bFlowLayoutPanel1.Size = new System.Drawing.Size(204, 29);
            this.bFlowLayoutPanel1.TabIndex = 1;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.bLabel2, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.rtUserName, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.tbNewPassword, 1, 2);
            this.bTableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.bTableLayoutPanel1.Controls.Add(this.tbConfirmNewPassword, 1, 3);
            this.bTableLayoutPanel1.Controls.Add(this.tbCurrentPassword, 1, 1);
            this.bTableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 4;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(336, 100);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // bLabel2
            // 
            this.bLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(27, 25);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(97, 13);
            this.bLabel2.TabIndex = 2;
            this.bLabel2.Text = "Current Password:";
            // 
            // tbCurrentPassword
            // 
            this.tbCurrentPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCurrentPassword.BackColor = System.Drawing.SystemColors.Window;
            this.tbCurrentPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCurrentPassword.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbCurrentPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPassword.ForeColor = System.Drawing.Color.Maroon;
            this.tbCurrentPassword.Location = new System.Drawing.Point(130, 22);
            this.tbCurrentPassword.MaxLength = 50;
            this.tbCurrentPassword.Name = "tbCurrentPassword";
            this.tbCurrentPassword.PasswordChar = '•';
            this.tbCurrentPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbCurrentPassword.Size = new System.Drawing.Size(203, 20);
            this.tbCurrentPassword.TabIndex = 3;
            // 
            // ChangeUserPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(356, 164);
            this.ControlBox = false;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Controls.Add(this.bFlowLayoutPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "ChangeUserPassword";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Change My Password";
            this.bFlowLayoutPanel1.ResumeLayout(false);
            this.bFlowLayoutPanel1.PerformLayout();
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer-created controls. The constructor and SavePassword use the three password
        /// boxes, rtUserName and bLabel2 directly.
        /// </summary>
        private LanbeLia.Controls.Common.BTextBox tbNewPassword;
        private LanbeLia.Controls.Common.BTextBox tbConfirmNewPassword;
        private LanbeLia.Controls.Common.BLabel label2;
        private LanbeLia.Controls.Common.BLabel label3;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BReadOnlyField rtUserName;
        private LanbeLia.Controls.Common.BButton btnCancel;
        private LanbeLia.Controls.Common.BButton btnSavePassword;
        private LanbeLia.Controls.Common.BFlowLayoutPanel bFlowLayoutPanel1;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BTextBox tbCurrentPassword;

        #endregion
    }
}
