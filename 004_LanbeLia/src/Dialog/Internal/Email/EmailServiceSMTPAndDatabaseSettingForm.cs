/*
 * Edits the SMTP settings and email-queue options that an email server uses for one database
 * connection, named by application type, database name and server. The form never edits the stored
 * settings directly: its controls are linked to a working copy, filled from the stored entry for
 * this connection, from a caller-supplied template, or left at defaults. On OK, the copy is
 * written back into the matching dictionary entry of the email server settings, and a new entry is
 * added if none existed. The copy can also be refilled from the general email setup, or used to
 * send a test email through the email service on a background worker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Tools.Email;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal.Email {
    /// <summary>
    /// This form is used to specify the SMTP settings & database link used by the email server
    /// </summary>
    public class EmailServiceSMTPAndDatabaseSettingForm : Base.BRALANORForm {
        /// <summary>
        /// Caller-supplied identity of the connection (application type, database name, server)
        /// plus an optional template for new entries.
        /// </summary>
        EmailServiceSMTPAndDatabaseSettingFormArgs args;

        /// <summary>
        /// Owner of the connection dictionary; OnClosing may add a new entry to it.
        /// </summary>
        EmailServerSettings emailServerSettings;
        /// <summary>
        /// The stored entry for this connection, or null when the dictionary has none; OnClosing
        /// uses null as the signal to add one.
        /// </summary>
        EmailDatabaseSettings currentDatabaseEmailSettings;
        /// <summary>
        /// Working object that every control is linked to, so Cancel leaves the stored entry
        /// untouched.
        /// </summary>
        EmailDatabaseSettings currentDatabaseEmailSettings_copy;

        private IContainer components;
        private GroupPanel gpSMTPSettings;
        private BTextBox tbSMTPPassword;
        private BLabel lbSMTPPassword;
        private BTextBox tbSMTPUserName;
        private BLabel lbSMTPUserName;
        private BCheckBox ckSMTPEnableSsl;
        private BRadioButton rbDefaultCredentials;
        private BRadioButton rbSpecifyCredentials;
        private BTextBox tbSMTPFromAddress;
        private BLabel lbFromAddress;
        private BTextBox tbSMTPFromName;
        private BLabel lbFromName;
        private BTextBox tbSMTPServer;
        private BLabel lbSMTPServer;
        private BevelLine bevelLine1;
        private GroupPanel groupPanel1;
        private BLabel bLabel1;
        private BLabel bLabel3;
        private BLabel bLabel2;
        private BNumberBox tbSMTPPort;
        private BLabel bLabel4;
        private BLabel bLabel5;
        private BNumberBox nbMaxEmailAttachmentBundle;
        private GroupPanel groupPanel2;
        private BLinkLabel llCopySettings;
        private OkCancel okCancel1;
        private BReadOnlyField rtServerName;
        private BReadOnlyField rtDBName;
        private BReadOnlyField rtAppType;
        private BLabel bLabel7;
        private BNumberBox nbMaxRowToSelect;
        private BLabel bLabel6;
        private BLinkLabel llTestSettings;
        private BLabel bLabel8;
        private BCheckBox ckSendAsCreatedByUserEmail;

        /// <summary>
        /// Create a new instance of this form.
        /// </summary>
        /// <param name="emailServerSettings">The email server settings object</param>
        /// <param name="emailServiceSMTPAndDatabaseSettingFormArgs">The form UI arguments</param>
        /// <remarks>
        /// If the connection already exist within the ServerSettings.DictEmailDatabaseSettings
        /// the form will update that connection when "OK" is clicked, if the connection doesn't
        /// exist the initial values are copied from emailServiceSMTPAndDatabaseSettingFormArgs.EmailDatabaseSettingsToCopy
        /// (when specified) and a new connection is added when "OK" is clicked.  The caller can handle loading and
        /// persisting as needed.
        /// </remarks>
        public EmailServiceSMTPAndDatabaseSettingForm(EmailServerSettings emailServerSettings, EmailServiceSMTPAndDatabaseSettingFormArgs emailServiceSMTPAndDatabaseSettingFormArgs) {
            // Must run first so the controls exist before they are configured, wired and linked
            // below.
            InitializeComponent();

            this.emailServerSettings = emailServerSettings;
            args = emailServiceSMTPAndDatabaseSettingFormArgs;

            rbDefaultCredentials.Value = false;
            rbSpecifyCredentials.Value = true;
            tbSMTPUserName.IgnoreForceCaps = tbSMTPPassword.IgnoreForceCaps = true;

            // Wiring happens before SetupBinding, so the handlers are in place for the controls
            // before any links are added.
            this.CommitControlData += new Dialog.Base.CommitControlDataEvent(EmailServiceSMTPAndDatabaseSettingForm_CommitControlData);

            llCopySettings.LinkClicked += new LinkLabelLinkClickedEventHandler(llCopySettings_LinkClicked);

            llTestSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(llTestSettings_LinkClicked);

            SetupBinding();
        }

        /// <summary>
        /// The form's initial data binding
        /// </summary>
        private void SetupBinding() { 
            // Must come first, because every link below targets the working copy that this call
            // creates and fills.
            SetCurrentDBEmailSettingObject();

            rtDBName.Text = args.DatabaseName;
            rtServerName.Text = args.DatabaseServer;
            rtAppType.Text = args.ApplicationType.ToString();

            ControlTools.AddObjectLink(tbSMTPServer, "EmailSMTPServer", currentDatabaseEmailSettings_copy);
            ControlTools.AddObjectLink(tbSMTPPort, "EmailSMTPPort", currentDatabaseEmailSettings_copy);
            ControlTools.AddObjectLink(tbSMTPFromAddress, "EmailSMTPFromAddress", currentDatabaseEmailSettings_copy);
            ControlTools.AddObjectLink(tbSMTPFromName, "EmailSMTPFromName", currentDatabaseEmailSettings_copy);

            ControlTools.AddObjectLink(rbDefaultCredentials, "EmailSMTPUseCustomCredentials", currentDatabaseEmailSettings_copy);
            ControlTools.AddObjectLink(tbSMTPUserName, "EmailSMTPUserName", currentDatabaseEmailSettings_copy);
            ControlTools.AddObjectLink(tbSMTPPassword, "EmailSMTPPassword", currentDatabaseEmailSettings_copy);
            ControlTools.AddObjectLink(ckSMTPEnableSsl, "EmailSMTPEnableSsl", currentDatabaseEmailSettings_copy);

            ControlTools.AddObjectLink(nbMaxEmailAttachmentBundle, "MaxEmailAttachmentsToBundleWhenBatchEmailing", currentDatabaseEmailSettings_copy);
            ControlTools.AddObjectLink(nbMaxRowToSelect, "MaxRowsToSelectFromEmailQueue", currentDatabaseEmailSettings_copy);

            ControlTools.AddObjectLink(ckSendAsCreatedByUserEmail, "BatchEmailSendFromCreatedByUserEmail", currentDatabaseEmailSettings_copy); 


            // Initial enabled state of the credential boxes; the CommitControlData handler keeps
            // it in step afterwards.
            tbSMTPUserName.Enabled = rbSpecifyCredentials.Checked;
            tbSMTPPassword.Enabled = rbSpecifyCredentials.Checked;
        }

        /// <summary>
        /// OnClose event
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            // Only OK writes back; any other close discards the working copy.
            if (this.DialogResult == DialogResult.OK) {
                // A null entry means no key matched, even case-insensitively, so a new object is
                // added under the computed key before the values are copied into it.
                if (currentDatabaseEmailSettings == null) {
                    string currentConnection = GetCurrentEmailServerConnectionKey();
                    currentDatabaseEmailSettings = new EmailDatabaseSettings();
                    emailServerSettings.DictEmailDatabaseSettings[currentConnection] = currentDatabaseEmailSettings;
                }

                // This copies field by field into the existing object, so other holders of that
                // dictionary entry see the new values.
                CopyEmailDatabaseSettings(currentDatabaseEmailSettings_copy,
                                        currentDatabaseEmailSettings);
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Set the current database email settings object
        /// </summary>
        private void SetCurrentDBEmailSettingObject() {
            // Starts with a new working copy whose EmailSystemType is set here;
            // CopyEmailDatabaseSettings never copies that property, so it keeps this value
            // whichever source fills the rest.
            string currentConnection = GetCurrentEmailServerConnectionKey();

            currentDatabaseEmailSettings_copy = new EmailDatabaseSettings();
            currentDatabaseEmailSettings_copy.EmailSystemType = EmailSystemType.BSAEList;

            string currentConnHashEntry = currentConnection;
            // Lookup order: the exact key first, then the first key that matches when lowercased.
            // For example, a computed "abc" finds a stored "ABC". If neither matches,
            // currentConnHashEntry stays the computed key and the ContainsKey test below fails.
            if (emailServerSettings.DictEmailDatabaseSettings.ContainsKey(currentConnection)) {
                currentConnHashEntry = currentConnection;
            } else {
                foreach (string key in emailServerSettings.DictEmailDatabaseSettings.Keys) {
                    if (key.ToLower() == currentConnection.ToLower()) {
                        currentConnHashEntry = key;
                        break;
                    }
                }
            }

            if (emailServerSettings.DictEmailDatabaseSettings.ContainsKey(currentConnHashEntry)) {
                // An existing entry becomes the write-back target, and its values seed the copy.
                currentDatabaseEmailSettings = emailServerSettings.DictEmailDatabaseSettings[currentConnHashEntry];

                CopyEmailDatabaseSettings(currentDatabaseEmailSettings, currentDatabaseEmailSettings_copy);
                return;
            }

            // No stored entry: the copy is seeded from the template when one is given, or
            // otherwise keeps its defaults; currentDatabaseEmailSettings stays null.
            if (args.EmailDatabaseSettingsToCopy != null) {
                CopyEmailDatabaseSettings(args.EmailDatabaseSettingsToCopy, currentDatabaseEmailSettings_copy);
            }
        }

        /// <summary>
        /// Copy the email database settings from one object to another
        /// </summary>
        private void CopyEmailDatabaseSettings(EmailDatabaseSettings copyFrom, EmailDatabaseSettings copyTo) {
            // Copies 11 properties: the SMTP server and sender fields, the credentials, the two
            // queue limits and the send-as flag. EmailSystemType and EmailTestToAddress are not
            // copied.
            copyTo.EmailSMTPServer = copyFrom.EmailSMTPServer;
            copyTo.EmailSMTPPort = copyFrom.EmailSMTPPort;
            copyTo.EmailSMTPFromName = copyFrom.EmailSMTPFromName;
            copyTo.EmailSMTPFromAddress = copyFrom.EmailSMTPFromAddress;
            copyTo.EmailSMTPEnableSsl = copyFrom.EmailSMTPEnableSsl;

            copyTo.EmailSMTPUseCustomCredentials = copyFrom.EmailSMTPUseCustomCredentials;
            copyTo.EmailSMTPUserName = copyFrom.EmailSMTPUserName;
            copyTo.EmailSMTPPassword = copyFrom.EmailSMTPPassword;

            copyTo.MaxEmailAttachmentsToBundleWhenBatchEmailing = copyFrom.MaxEmailAttachmentsToBundleWhenBatchEmailing;
            copyTo.MaxRowsToSelectFromEmailQueue = copyFrom.MaxRowsToSelectFromEmailQueue;

            copyTo.BatchEmailSendFromCreatedByUserEmail = copyFrom.BatchEmailSendFromCreatedByUserEmail;
        }

        /// <summary>
        /// Get the current connection key based on the database server, name, application type
        /// </summary>
        private string GetCurrentEmailServerConnectionKey() {
            // The same key is used both for the lookup and for adding a new entry on OK.
            return EmailServerSettings.GetConnectionKey(args.ApplicationType, args.DatabaseName, args.DatabaseServer);
        }

        #region Event Handlers

        /// <summary>
        /// Sends a test email to the specified email address
        /// </summary>
        private void llTestSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Checks the working copy, not the stored entry, so the test uses whatever the form
            // currently holds.
            if (string.IsNullOrEmpty(currentDatabaseEmailSettings_copy.EmailSMTPServer)) {
                BalloonTip.Show(tbSMTPServer, "Error", "You must first set an SMTP server");
                return;
            }

            string sTo = string.Empty;

            // Asks for a recipient; cancelling the prompt or leaving it empty ends the test
            // without sending.
            using (GetValue d = new GetValue("Recipient Email Address:", typeof(String))) {
                DialogResult res = d.ShowDialog();
                if (res != DialogResult.OK) { return; }
                if (StringTools.IsEmpty(d.Value)) { return; }

                sTo = DataTools.ToType<string>(d.Value);
            }

            // The recipient is handed to the progress dialog, and
            // SendTestEmailBackgroundWorker_DoWork reads it back from e.Argument.
            using (ProgressDialog p = new ProgressDialog("Sending Test Email...", "Send Test Email", sTo)) {
                p.BackgroundWorker.DoWork += new DoWorkEventHandler(SendTestEmailBackgroundWorker_DoWork);
                p.ShowDialog();

                // The worker always stores an ErrorCode in e.Result, which makes this cast the way
                // its outcome is read back.
                ErrorCode ec = (ErrorCode)p.ProgressWorkerResult;
                if (ec.Success) {
                    BMessageBox.Show("Test Email Successfully Sent.", "Send Test Email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    MiscTools.DisplayError(ec, true, false);
                }
            }
        }
        /// <summary>
        /// Runs on the background worker's thread. Every path, including exceptions, ends with an
        /// ErrorCode in e.Result: it starts as success, becomes a failure if the email service
        /// named in the application database settings cannot be reached, and becomes the client's
        /// result otherwise.
        /// </summary>
        private void SendTestEmailBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            ErrorCode ec = new ErrorCode(true);
            try {
                string emailService = ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer;

                if (BRALANOREmailServerClient.CanConnectToEmailService(emailService)) {
                    BRALANOREmailServerClient emailServiceClient = BRALANOREmailServerClient.GetEmailServiceClient(emailService);

                    // Writes the recipient onto the working copy itself before it is sent, so the
                    // service receives the unsaved SMTP values together with the test address.
                    currentDatabaseEmailSettings_copy.EmailTestToAddress = DataTools.ToType<string>(e.Argument);
                    ec = emailServiceClient.SendTestEmail(currentDatabaseEmailSettings_copy);
                } else {
                    ec = new ErrorCode(false, "Unable to connect to email service to send test email!");
                }
            } catch (Exception ex) {
                // Exception details are wrapped into the ErrorCode rather than rethrown, so the UI
                // thread reports them through MiscTools.DisplayError.
                ec = new ErrorCode(false, "Unable to send test email!", ExceptionTools.GetExceptionDetailsString(ex, ApplicationGlobal.License));
            }

            e.Result = ec;
        }

        /// <summary>
        /// Events of this form (Enable\Disable user name and password box, validate From Email Address)
        /// </summary>
        private void EmailServiceSMTPAndDatabaseSettingForm_CommitControlData(object previousValue, Control control, CancelEventArgs e) {
            // A commit on either credential radio button refreshes the enabled state of the user
            // name and password boxes from rbSpecifyCredentials.
            if (control == rbSpecifyCredentials || control == rbDefaultCredentials) {
                tbSMTPUserName.Enabled = rbSpecifyCredentials.Checked;
                tbSMTPPassword.Enabled = rbSpecifyCredentials.Checked;
            } else if (control == tbSMTPFromAddress) {
                // An address that fails BRALANOREmailTools.IsValidEmail shows an error and sets
                // Cancel on the commit event.
                if (!BRALANOREmailTools.IsValidEmail(tbSMTPFromAddress.Text)) {
                    BMessageBox.ShowError(string.Format("{0} is not a valid email address.", tbSMTPFromAddress.Text));
                    e.Cancel = true;
                }
            }            
        }

        /// <summary>
        /// Copy email smtp server settings from specified defaults
        /// </summary>
        private void llCopySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

            // Nothing changes unless the user answers Yes.
            if (BMessageBox.ShowYesNoQuestion("Copy SMTP settings from 'General Email Setup' ?") != DialogResult.Yes) {
                return;
            }

            // Copies only the eight SMTP server, sender and credential fields from the
            // application-wide settings into the working copy. The attachment limit, the queue row
            // limit and the send-as flag keep their current values.
            currentDatabaseEmailSettings_copy.EmailSMTPServer = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPServer;
            currentDatabaseEmailSettings_copy.EmailSMTPPort = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPPort;
            currentDatabaseEmailSettings_copy.EmailSMTPFromName = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPFromName;
            currentDatabaseEmailSettings_copy.EmailSMTPFromAddress = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPFromAddress;
            currentDatabaseEmailSettings_copy.EmailSMTPEnableSsl = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPEnableSsl;

            currentDatabaseEmailSettings_copy.EmailSMTPUseCustomCredentials = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPUseCustomCredentials;
            currentDatabaseEmailSettings_copy.EmailSMTPUserName = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPUserName;
            currentDatabaseEmailSettings_copy.EmailSMTPPassword = ApplicationGlobal.ApplicationDatabaseSettings.EmailSMTPPassword;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer component container when one was created, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three group panels and an OK/Cancel strip. The top panel shows the database
        /// information read-only, the middle panel holds the SMTP settings, and the bottom panel
        /// holds the queue limits, the send-as option and the test link. Both limit boxes have a
        /// minimum of 1, and the row limit is capped at 1000.
        /// </summary>
        private void InitializeComponent() {
            this.gpSMTPSettings = new GroupPanel();
            this.llCopySettings = new BLinkLabel();
            this.tbSMTPPort = new BNumberBox();
            this.bLabel4 = new BLabel();
            this.tbSMTPFromAddress = new BTextBox();
            this.lbFromAddress = new BLabel();
            this.tbSMTPPassword = new BTextBox();
            this.lbSMTPPassword = new BLabel();
            this.tbSMTPUserName = new BTextBox();
            this.lbSMTPUserName = new BLabel();
            this.ckSMTPEnableSsl = new BCheckBox();
            this.rbDefaultCredentials = new BRadioButton();
            this.rbSpecifyCredentials = new BRadioButton();
            this.tbSMTPFromName = new BTextBox();
            this.lbFromName = new BLabel();
            this.tbSMTPServer = new BTextBox();
            this.lbSMTPServer = new BLabel();
            this.bLabel5 = new BLabel();
            this.nbMaxEmailAttachmentBundle = new BNumberBox();
            this.bevelLine1 = new BevelLine();
            this.groupPanel1 = new GroupPanel();
            this.rtServerName = new BReadOnlyField();
            this.rtDBName = new BReadOnlyField();
            this.rtAppType = new BReadOnlyField();
            this.bLabel3 = new BLabel();
            this.bLabel2 = new BLabel();
            this.bLabel1 = new BLabel();
            this.groupPanel2 = new GroupPanel();
            this.ckSendAsCreatedByUserEmail = new BCheckBox();
            this.bLabel8 = new BLabel();
            this.llTestSettings = new BLinkLabel();
            this.bLabel7 = new BLabel();
            this.nbMaxRowToSelect = new BNumberBox();
            this.bLabel6 = new BLabel();
            this.okCancel1 = new OkCancel();
            this.gpSMTPSettings.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = Color.Green;
            this.llHelpVideo.Location = new Point(12, 281);
            // 
            // gpSMTPSettings
            // 
            this.gpSMTPSettings.Controls.Add(this.llCopySettings);
            this.gpSMTPSettings.Controls.Add(this.tbSMTPPort);
            this.gpSMTPSettings.Controls.Add(this.bLabel4);
            this.gpSMTPSettings.Controls.Add(this.tbSMTPPassword);
            this.gpSMTPSettings.Controls.Add(this.lbSMTPPassword);
            this.gpSMTPSettings.Controls.Add(this.tbSMTPUserName);
            this.gpSMTPSettings.Controls.Add(this.lbSMTPUserName);
            this.gpSMTPSettings.Controls.Add(this.ckSMTPEnableSsl);
            this.gpSMTPSettings.Controls.Add(this.rbDefaultCredentials);
            this.gpSMTPSettings.Controls.Add(this.rbSpecifyCredentials);
            this.gpSMTPSettings.Controls.Add(this.tbSMTPFromAddress);
            this.gpSMTPSettings.Controls.Add(this.lbFromAddress);
            this.gpSMTPSettings.Controls.Add(this.tbSMTPFromName);
            this.gpSMTPSettings.Controls.Add(this.lbFromName);
            this.gpSMTPSettings.Controls.Add(this.tbSMTPServer);
            this.gpSMTPSettings.Controls.Add(this.lbSMTPServer);
            this.gpSMTPSettings.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gpSMTPSettings.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gpSMTPSettings.HeaderText = "SMTP Settings";
            this.gpSMTPSettings.Location = new Point(12, 105);
            this.gpSMTPSettings.Name = "gpSMTPSettings";
            this.gpSMTPSettings.Size = new Size(526, 281);
            this.gpSMTPSettings.TabIndex = 9;
            // 
            // llCopySettings
            // 
            this.llCopySettings.ActiveLinkColor = Color.DodgerBlue;
            this.llCopySettings.AutoSize = true;
            this.llCopySettings.BackColor = Color.LightGray;
            this.llCopySettings.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.llCopySettings.ForeColor = Color.Black;
            this.llCopySettings.ImageAlign = ContentAlignment.MiddleLeft;
            this.llCopySettings.LinkBehavior = LinkBehavior.HoverUnderline;
            this.llCopySettings.LinkColor = Color.Green;
            this.llCopySettings.Location = new Point(6, 22);
            this.llCopySettings.Name = "llCopySettings";
            this.llCopySettings.Size = new Size(232, 13);
            this.llCopySettings.TabIndex = 18;
            this.llCopySettings.TabStop = true;
            this.llCopySettings.Text = "Copy SMTP Settings From 'General Email Setup'";
            // 
            // tbSMTPPort
            // 
            this.tbSMTPPort.BackColor = SystemColors.Window;
            this.tbSMTPPort.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbSMTPPort.ForeColor = Color.Blue;
            this.tbSMTPPort.Location = new Point(84, 122);
            this.tbSMTPPort.Minimum = 1D;
            this.tbSMTPPort.Name = "tbSMTPPort";
            this.tbSMTPPort.Size = new Size(54, 21);
            this.tbSMTPPort.TabIndex = 7;
            this.tbSMTPPort.Text = "0";
            this.tbSMTPPort.TextAlign = HorizontalAlignment.Right;
            this.tbSMTPPort.Value = 0D;
            // 
            // bLabel4
            // 
            this.bLabel4.AssociatedControl = this.tbSMTPFromAddress;
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = Color.LightGray;
            this.bLabel4.FlatStyle = FlatStyle.System;
            this.bLabel4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel4.ForeColor = SystemColors.ControlText;
            this.bLabel4.Location = new Point(47, 125);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new Size(31, 13);
            this.bLabel4.TabIndex = 6;
            this.bLabel4.Text = "Port:";
            // 
            // tbSMTPFromAddress
            // 
            this.tbSMTPFromAddress.AssociatedLabel = this.bLabel4;
            this.tbSMTPFromAddress.BackColor = SystemColors.Window;
            this.tbSMTPFromAddress.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbSMTPFromAddress.ForeColor = Color.Maroon;
            this.tbSMTPFromAddress.IgnoreForceCaps = true;
            this.tbSMTPFromAddress.Location = new Point(84, 95);
            this.tbSMTPFromAddress.Name = "tbSMTPFromAddress";
            this.tbSMTPFromAddress.ScrollBars = ScrollBars.Vertical;
            this.tbSMTPFromAddress.Size = new Size(403, 21);
            this.tbSMTPFromAddress.TabIndex = 5;
            // 
            // lbFromAddress
            // 
            this.lbFromAddress.AssociatedControl = this.tbSMTPFromAddress;
            this.lbFromAddress.AutoSize = true;
            this.lbFromAddress.BackColor = Color.LightGray;
            this.lbFromAddress.FlatStyle = FlatStyle.System;
            this.lbFromAddress.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbFromAddress.ForeColor = SystemColors.ControlText;
            this.lbFromAddress.Location = new Point(1, 98);
            this.lbFromAddress.Name = "lbFromAddress";
            this.lbFromAddress.Size = new Size(77, 13);
            this.lbFromAddress.TabIndex = 4;
            this.lbFromAddress.Text = "From Address:";
            // 
            // tbSMTPPassword
            // 
            this.tbSMTPPassword.AssociatedLabel = this.lbSMTPPassword;
            this.tbSMTPPassword.BackColor = SystemColors.Window;
            this.tbSMTPPassword.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbSMTPPassword.ForeColor = Color.Maroon;
            this.tbSMTPPassword.IgnoreForceCaps = true;
            this.tbSMTPPassword.Location = new Point(114, 249);
            this.tbSMTPPassword.Name = "tbSMTPPassword";
            this.tbSMTPPassword.PasswordChar = '*';
            this.tbSMTPPassword.ScrollBars = ScrollBars.Vertical;
            this.tbSMTPPassword.Size = new Size(373, 21);
            this.tbSMTPPassword.TabIndex = 14;
            this.tbSMTPPassword.UseSystemPasswordChar = true;
            // 
            // lbSMTPPassword
            // 
            this.lbSMTPPassword.AssociatedControl = this.tbSMTPPassword;
            this.lbSMTPPassword.AutoSize = true;
            this.lbSMTPPassword.BackColor = Color.LightGray;
            this.lbSMTPPassword.FlatStyle = FlatStyle.System;
            this.lbSMTPPassword.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbSMTPPassword.ForeColor = SystemColors.ControlText;
            this.lbSMTPPassword.Location = new Point(51, 252);
            this.lbSMTPPassword.Name = "lbSMTPPassword";
            this.lbSMTPPassword.Size = new Size(57, 13);
            this.lbSMTPPassword.TabIndex = 13;
            this.lbSMTPPassword.Text = "Password:";
            // 
            // tbSMTPUserName
            // 
            this.tbSMTPUserName.AssociatedLabel = this.lbSMTPUserName;
            this.tbSMTPUserName.BackColor = SystemColors.Window;
            this.tbSMTPUserName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbSMTPUserName.ForeColor = Color.Maroon;
            this.tbSMTPUserName.IgnoreForceCaps = true;
            this.tbSMTPUserName.Location = new Point(114, 222);
            this.tbSMTPUserName.Name = "tbSMTPUserName";
            this.tbSMTPUserName.ScrollBars = ScrollBars.Vertical;
            this.tbSMTPUserName.Size = new Size(373, 21);
            this.tbSMTPUserName.TabIndex = 12;
            // 
            // lbSMTPUserName
            // 
            this.lbSMTPUserName.AssociatedControl = this.tbSMTPUserName;
            this.lbSMTPUserName.AutoSize = true;
            this.lbSMTPUserName.BackColor = Color.LightGray;
            this.lbSMTPUserName.FlatStyle = FlatStyle.System;
            this.lbSMTPUserName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbSMTPUserName.ForeColor = SystemColors.ControlText;
            this.lbSMTPUserName.Location = new Point(45, 225);
            this.lbSMTPUserName.Name = "lbSMTPUserName";
            this.lbSMTPUserName.Size = new Size(63, 13);
            this.lbSMTPUserName.TabIndex = 11;
            this.lbSMTPUserName.Text = "User Name:";
            // 
            // ckSMTPEnableSsl
            // 
            this.ckSMTPEnableSsl.AutoSize = true;
            this.ckSMTPEnableSsl.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ckSMTPEnableSsl.Location = new Point(85, 153);
            this.ckSMTPEnableSsl.Name = "ckSMTPEnableSsl";
            this.ckSMTPEnableSsl.ReadOnly = false;
            this.ckSMTPEnableSsl.Size = new Size(78, 17);
            this.ckSMTPEnableSsl.TabIndex = 8;
            this.ckSMTPEnableSsl.Text = "Enable SSL";
            this.ckSMTPEnableSsl.UseVisualStyleBackColor = true;
            // 
            // rbDefaultCredentials
            // 
            this.rbDefaultCredentials.AutoSize = true;
            this.rbDefaultCredentials.BackColor = Color.Transparent;
            this.rbDefaultCredentials.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rbDefaultCredentials.ForeColor = Color.MediumBlue;
            this.rbDefaultCredentials.Location = new Point(19, 176);
            this.rbDefaultCredentials.Name = "rbDefaultCredentials";
            this.rbDefaultCredentials.ReadOnly = false;
            this.rbDefaultCredentials.SelectedValue = null;
            this.rbDefaultCredentials.Size = new Size(167, 17);
            this.rbDefaultCredentials.TabIndex = 9;
            this.rbDefaultCredentials.TabStop = true;
            this.rbDefaultCredentials.Text = "Use Default SMTP Credentials";
            this.rbDefaultCredentials.UseVisualStyleBackColor = false;
            this.rbDefaultCredentials.Value = "Use MAPI";
            // 
            // rbSpecifyCredentials
            // 
            this.rbSpecifyCredentials.AutoSize = true;
            this.rbSpecifyCredentials.BackColor = Color.Transparent;
            this.rbSpecifyCredentials.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rbSpecifyCredentials.ForeColor = Color.MediumBlue;
            this.rbSpecifyCredentials.Location = new Point(19, 199);
            this.rbSpecifyCredentials.Name = "rbSpecifyCredentials";
            this.rbSpecifyCredentials.ReadOnly = false;
            this.rbSpecifyCredentials.SelectedValue = null;
            this.rbSpecifyCredentials.Size = new Size(146, 17);
            this.rbSpecifyCredentials.TabIndex = 10;
            this.rbSpecifyCredentials.TabStop = true;
            this.rbSpecifyCredentials.Text = "Specify SMTP Credentials";
            this.rbSpecifyCredentials.UseVisualStyleBackColor = false;
            this.rbSpecifyCredentials.Value = "Use Microsoft Outlook";
            // 
            // tbSMTPFromName
            // 
            this.tbSMTPFromName.AssociatedLabel = this.bLabel5;
            this.tbSMTPFromName.BackColor = SystemColors.Window;
            this.tbSMTPFromName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbSMTPFromName.ForeColor = Color.Maroon;
            this.tbSMTPFromName.IgnoreForceCaps = true;
            this.tbSMTPFromName.Location = new Point(84, 68);
            this.tbSMTPFromName.Name = "tbSMTPFromName";
            this.tbSMTPFromName.ScrollBars = ScrollBars.Vertical;
            this.tbSMTPFromName.Size = new Size(403, 21);
            this.tbSMTPFromName.TabIndex = 3;
            // 
            // lbFromName
            // 
            this.lbFromName.AssociatedControl = this.tbSMTPFromName;
            this.lbFromName.AutoSize = true;
            this.lbFromName.BackColor = Color.LightGray;
            this.lbFromName.FlatStyle = FlatStyle.System;
            this.lbFromName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbFromName.ForeColor = SystemColors.ControlText;
            this.lbFromName.Location = new Point(13, 71);
            this.lbFromName.Name = "lbFromName";
            this.lbFromName.Size = new Size(65, 13);
            this.lbFromName.TabIndex = 2;
            this.lbFromName.Text = "From Name:";
            // 
            // tbSMTPServer
            // 
            this.tbSMTPServer.AssociatedLabel = this.lbSMTPServer;
            this.tbSMTPServer.BackColor = SystemColors.Window;
            this.tbSMTPServer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbSMTPServer.ForeColor = Color.Maroon;
            this.tbSMTPServer.IgnoreForceCaps = true;
            this.tbSMTPServer.Location = new Point(84, 41);
            this.tbSMTPServer.Name = "tbSMTPServer";
            this.tbSMTPServer.ScrollBars = ScrollBars.Vertical;
            this.tbSMTPServer.Size = new Size(403, 21);
            this.tbSMTPServer.TabIndex = 1;
            // 
            // lbSMTPServer
            // 
            this.lbSMTPServer.AssociatedControl = this.tbSMTPServer;
            this.lbSMTPServer.AutoSize = true;
            this.lbSMTPServer.BackColor = Color.LightGray;
            this.lbSMTPServer.FlatStyle = FlatStyle.System;
            this.lbSMTPServer.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbSMTPServer.ForeColor = SystemColors.ControlText;
            this.lbSMTPServer.Location = new Point(14, 44);
            this.lbSMTPServer.Name = "lbSMTPServer";
            this.lbSMTPServer.Size = new Size(64, 13);
            this.lbSMTPServer.TabIndex = 0;
            this.lbSMTPServer.Text = "Mail Server:";
            // 
            // bLabel5
            // 
            this.bLabel5.AssociatedControl = this.nbMaxEmailAttachmentBundle;
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = Color.LightGray;
            this.bLabel5.FlatStyle = FlatStyle.System;
            this.bLabel5.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel5.ForeColor = SystemColors.ControlText;
            this.bLabel5.Location = new Point(88, 29);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new Size(189, 13);
            this.bLabel5.TabIndex = 16;
            this.bLabel5.Text = "Maximum # of Attachments per Email:";
            // 
            // nbMaxEmailAttachmentBundle
            // 
            this.nbMaxEmailAttachmentBundle.AssociatedLabel = this.bLabel5;
            this.nbMaxEmailAttachmentBundle.BackColor = SystemColors.Window;
            this.nbMaxEmailAttachmentBundle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nbMaxEmailAttachmentBundle.ForeColor = Color.Blue;
            this.nbMaxEmailAttachmentBundle.Location = new Point(279, 26);
            this.nbMaxEmailAttachmentBundle.Minimum = 1D;
            this.nbMaxEmailAttachmentBundle.Name = "nbMaxEmailAttachmentBundle";
            this.nbMaxEmailAttachmentBundle.Size = new Size(71, 21);
            this.nbMaxEmailAttachmentBundle.TabIndex = 17;
            this.nbMaxEmailAttachmentBundle.Text = "0";
            this.nbMaxEmailAttachmentBundle.TextAlign = HorizontalAlignment.Right;
            this.nbMaxEmailAttachmentBundle.Value = 0D;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new Point(15, 554);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(523, 2);
            this.bevelLine1.TabIndex = 36;
            this.bevelLine1.TabStop = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.rtServerName);
            this.groupPanel1.Controls.Add(this.rtDBName);
            this.groupPanel1.Controls.Add(this.rtAppType);
            this.groupPanel1.Controls.Add(this.bLabel3);
            this.groupPanel1.Controls.Add(this.bLabel2);
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupPanel1.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupPanel1.HeaderText = "Database Information";
            this.groupPanel1.Location = new Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new Size(526, 87);
            this.groupPanel1.TabIndex = 39;
            // 
            // rtServerName
            // 
            this.rtServerName.AutoSize = true;
            this.rtServerName.BackColor = Color.LightGray;
            this.rtServerName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtServerName.ForeColor = Color.Navy;
            this.rtServerName.Location = new Point(102, 62);
            this.rtServerName.Name = "rtServerName";
            this.rtServerName.Size = new Size(88, 13);
            this.rtServerName.TabIndex = 8;
            this.rtServerName.Text = "bReadOnlyField1";
            this.rtServerName.UseMnemonic = false;
            // 
            // rtDBName
            // 
            this.rtDBName.AutoSize = true;
            this.rtDBName.BackColor = Color.LightGray;
            this.rtDBName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtDBName.ForeColor = Color.Navy;
            this.rtDBName.Location = new Point(102, 43);
            this.rtDBName.Name = "rtDBName";
            this.rtDBName.Size = new Size(88, 13);
            this.rtDBName.TabIndex = 7;
            this.rtDBName.Text = "bReadOnlyField1";
            this.rtDBName.UseMnemonic = false;
            // 
            // rtAppType
            // 
            this.rtAppType.AutoSize = true;
            this.rtAppType.BackColor = Color.LightGray;
            this.rtAppType.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtAppType.ForeColor = Color.Navy;
            this.rtAppType.Location = new Point(102, 25);
            this.rtAppType.Name = "rtAppType";
            this.rtAppType.Size = new Size(88, 13);
            this.rtAppType.TabIndex = 6;
            this.rtAppType.Text = "bReadOnlyField1";
            this.rtAppType.UseMnemonic = false;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = Color.LightGray;
            this.bLabel3.FlatStyle = FlatStyle.System;
            this.bLabel3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel3.ForeColor = SystemColors.ControlText;
            this.bLabel3.Location = new Point(23, 62);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new Size(73, 13);
            this.bLabel3.TabIndex = 2;
            this.bLabel3.Text = "Server Name:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = Color.LightGray;
            this.bLabel2.FlatStyle = FlatStyle.System;
            this.bLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel2.ForeColor = SystemColors.ControlText;
            this.bLabel2.Location = new Point(9, 43);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new Size(87, 13);
            this.bLabel2.TabIndex = 1;
            this.bLabel2.Text = "Database Name:";
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = Color.LightGray;
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel1.ForeColor = SystemColors.ControlText;
            this.bLabel1.Location = new Point(6, 24);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new Size(90, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Application Type:";
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.ckSendAsCreatedByUserEmail);
            this.groupPanel2.Controls.Add(this.bLabel8);
            this.groupPanel2.Controls.Add(this.llTestSettings);
            this.groupPanel2.Controls.Add(this.bLabel7);
            this.groupPanel2.Controls.Add(this.nbMaxRowToSelect);
            this.groupPanel2.Controls.Add(this.bLabel6);
            this.groupPanel2.Controls.Add(this.nbMaxEmailAttachmentBundle);
            this.groupPanel2.Controls.Add(this.bLabel5);
            this.groupPanel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupPanel2.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupPanel2.HeaderText = "Other Options";
            this.groupPanel2.Location = new Point(13, 392);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new Size(525, 153);
            this.groupPanel2.TabIndex = 40;
            // 
            // ckSendAsCreatedByUserEmail
            // 
            this.ckSendAsCreatedByUserEmail.AutoSize = true;
            this.ckSendAsCreatedByUserEmail.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ckSendAsCreatedByUserEmail.Location = new Point(13, 80);
            this.ckSendAsCreatedByUserEmail.Name = "ckSendAsCreatedByUserEmail";
            this.ckSendAsCreatedByUserEmail.ReadOnly = false;
            this.ckSendAsCreatedByUserEmail.Size = new Size(503, 17);
            this.ckSendAsCreatedByUserEmail.TabIndex = 22;
            this.ckSendAsCreatedByUserEmail.Text = "Send emails from the current user's email address (where possible - user emails must be configured)";
            this.ckSendAsCreatedByUserEmail.UseVisualStyleBackColor = true;
            // 
            // bLabel8
            // 
            this.bLabel8.BackColor = Color.LightGray;
            this.bLabel8.FlatStyle = FlatStyle.System;
            this.bLabel8.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel8.ForeColor = SystemColors.ControlText;
            this.bLabel8.Location = new Point(6, 125);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new Size(478, 22);
            this.bLabel8.TabIndex = 21;
            this.bLabel8.Text = "*Note: This method immediately sends an email using the email service to test SMTP settings.";
            // 
            // llTestSettings
            // 
            this.llTestSettings.ActiveLinkColor = Color.DodgerBlue;
            this.llTestSettings.AutoSize = true;
            this.llTestSettings.BackColor = Color.LightGray;
            this.llTestSettings.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.llTestSettings.ForeColor = Color.Black;
            this.llTestSettings.ImageAlign = ContentAlignment.MiddleLeft;
            this.llTestSettings.LinkBehavior = LinkBehavior.HoverUnderline;
            this.llTestSettings.LinkColor = Color.Green;
            this.llTestSettings.Location = new Point(8, 106);
            this.llTestSettings.Name = "llTestSettings";
            this.llTestSettings.Size = new Size(367, 13);
            this.llTestSettings.TabIndex = 19;
            this.llTestSettings.TabStop = true;
            this.llTestSettings.Text = "Test SMTP Settings Above (Issue 'Test Email' Command To Email Service)...";
            // 
            // bLabel7
            // 
            this.bLabel7.AssociatedControl = this.nbMaxRowToSelect;
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = Color.LightGray;
            this.bLabel7.FlatStyle = FlatStyle.System;
            this.bLabel7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel7.ForeColor = SystemColors.ControlText;
            this.bLabel7.Location = new Point(356, 56);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new Size(88, 13);
            this.bLabel7.TabIndex = 20;
            this.bLabel7.Text = "( Ver. 12/12/12 )";
            // 
            // nbMaxRowToSelect
            // 
            this.nbMaxRowToSelect.AssociatedLabel = this.bLabel7;
            this.nbMaxRowToSelect.BackColor = SystemColors.Window;
            this.nbMaxRowToSelect.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.nbMaxRowToSelect.ForeColor = Color.Blue;
            this.nbMaxRowToSelect.Location = new Point(279, 53);
            this.nbMaxRowToSelect.Maximum = 1000D;
            this.nbMaxRowToSelect.Minimum = 1D;
            this.nbMaxRowToSelect.Name = "nbMaxRowToSelect";
            this.nbMaxRowToSelect.Size = new Size(71, 21);
            this.nbMaxRowToSelect.TabIndex = 19;
            this.nbMaxRowToSelect.Text = "0";
            this.nbMaxRowToSelect.TextAlign = HorizontalAlignment.Right;
            this.nbMaxRowToSelect.Value = 0D;
            // 
            // bLabel6
            // 
            this.bLabel6.AssociatedControl = this.nbMaxRowToSelect;
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = Color.LightGray;
            this.bLabel6.FlatStyle = FlatStyle.System;
            this.bLabel6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel6.ForeColor = SystemColors.ControlText;
            this.bLabel6.Location = new Point(12, 55);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new Size(265, 13);
            this.bLabel6.TabIndex = 18;
            this.bLabel6.Text = "Maximum # of to emails to select from queue at once:";
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okCancel1.ButtonColor = Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(362, 562);
            this.okCancel1.MaximumSize = new Size(0, 23);
            this.okCancel1.MinimumSize = new Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 25);
            this.okCancel1.TabIndex = 41;
            // 
            // EmailServiceSMTPAndDatabaseSettingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(550, 597);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.gpSMTPSettings);
            this.Name = "EmailServiceSMTPAndDatabaseSettingForm";
            this.Text = "Database and SMTP Settings Form";
            this.Controls.SetChildIndex(this.gpSMTPSettings, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            this.Controls.SetChildIndex(this.okCancel1, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.gpSMTPSettings.ResumeLayout(false);
            this.gpSMTPSettings.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
