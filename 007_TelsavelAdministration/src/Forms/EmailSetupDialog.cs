/*
 * Shows a dialog for editing the outgoing email settings of one remote-site row: MAPI, Outlook or
 * SMTP, plus SMTP server, sender, credentials, port and SSL. The constructor builds the controls
 * and sets the radio values and handlers. OnLoad fills null columns with defaults and binds the
 * controls to the row, and OnClosing ends the row's edit. The test button asks for a recipient,
 * then runs BackgroundWorker_DoWork under a ProgressDialog, which reads the current control
 * values, sends one message over the chosen transport and returns an ErrorCode that the UI thread
 * reports.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Tools;
using Telsavel.Objects.DataSets;

namespace Telsavel.Administration.Forms
{
    /// <summary>
    /// Modal settings form; the caller passes in the row to edit and reads it back through
    /// RemoteSiteRow after the dialog closes.
    /// </summary>
    public class EmailSetupDialog : BRALANORForm
    {
        private LanbeLia.Controls.Common.BLabel lbOutgoingEmailServerType;
        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        private LanbeLia.Controls.Common.BButton btnTestSettings;
        private LanbeLia.Controls.Common.BLabel lbOutlookUnavailable;
        private LanbeLia.Controls.Common.BRadioButton rbMapi;
        private GroupPanel gpSMTPSettings;
        private LanbeLia.Controls.Common.BTextBox tbSMTPPassword;
        private LanbeLia.Controls.Common.BLabel lbSMTPPassword;
        private LanbeLia.Controls.Common.BTextBox tbSMTPUserName;
        private LanbeLia.Controls.Common.BLabel lbSMTPUserName;
        private LanbeLia.Controls.Common.BCheckBox ckSMTPEnableSsl;
        private LanbeLia.Controls.Common.BRadioButton rbDefaultCredentials;
        private LanbeLia.Controls.Common.BRadioButton rbSpecifyCredentials;
        private LanbeLia.Controls.Common.BTextBox tbSMTPFromAddress;
        private LanbeLia.Controls.Common.BLabel lbFromAddress;
        private LanbeLia.Controls.Common.BTextBox tbSMTPFromName;
        private LanbeLia.Controls.Common.BLabel lbFromName;
        private LanbeLia.Controls.Common.BTextBox tbSMTPServer;
        private LanbeLia.Controls.Common.BLabel lbSMTPServer;
        private LanbeLia.Controls.Common.BRadioButton rbSMTP;
        private LanbeLia.Controls.Common.BRadioButton rbOutlook;
        private GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BNumberBox tbSMTPPort;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BLinkLabel llSMTPMoreInfo;
        private LanbeLia.Controls.Common.BLinkLabel llMAPIMoreInfo;
        private LanbeLia.Controls.Common.BLinkLabel llOutlookMoreInfo;
        private LanbeLia.Controls.Common.BButton btnOk;
        private BevelLine bevelLine1;

        /// <summary>
        /// Row being edited; every bound control reads and writes its Email* columns, and OnClosing
        /// calls EndEdit on it.
        /// </summary>
        public DotNetApplicationSettings.RemoteSiteRow RemoteSiteRow { get; private set; }

        public EmailSetupDialog(DotNetApplicationSettings.RemoteSiteRow remoteSiteRow)
        {
            InitializeComponent();

            this.RemoteSiteRow = remoteSiteRow;

            // Runs after InitializeComponent so the Value settings below replace the string values
            // the designer assigned to the radio buttons. This constructor always passes false, so
            // Outlook availability is probed.
            InitializeSettings(false);
        }

        /// <summary>
        /// Assigns the stored values behind each radio button, wires the handlers and either
        /// enables or hides the Outlook option. It also captures the synchronization context used
        /// later by the test send.
        /// </summary>
        private void InitializeSettings(bool disableOutlook)
        {
            // Numbers stored in the EmailSystemType column for each transport; the default of 0
            // written in SetupBinding matches the value given to rbOutlook.
            this.rbMapi.Value = 1;
            this.rbSMTP.Value = 2;
            this.rbOutlook.Value = 0;

            this.tbSMTPUserName.IgnoreForceCaps = true;
            this.tbSMTPPassword.IgnoreForceCaps = true;

            // Values stored in EmailSMTPUseCustomCredentials; the null default of false in
            // SetupBinding matches rbDefaultCredentials.
            this.rbDefaultCredentials.Value = false;
            this.rbSpecifyCredentials.Value = true;

            this.llMAPIMoreInfo.Click += llMAPIMoreInfo_Click;
            this.llOutlookMoreInfo.Click += llOutlookMoreInfo_Click;
            this.llSMTPMoreInfo.Click += llSMTPMoreInfo_Click;

            if (disableOutlook == false)
            {
                //create temp message object to hold the system and license information
                //feed this message's outlook available property to the forms control
                MelveTor.Tools.BRALANOREmailMessage message = new MelveTor.Tools.BRALANOREmailMessage(string.Empty, string.Empty, string.Empty, string.Empty);
                // The message needs the database settings and license before OutlookIsAvailable is
                // asked; the empty subject, body and addresses are never sent.
                message.SetAppDBSettings(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                message.SetLicense(LanbeLia.Settings.ApplicationGlobal.License);

                bool outlookAvailable = message.OutlookIsAvailable();

                // When Outlook is missing the warning label shows and the Outlook choice cannot be
                // selected.
                this.lbOutlookUnavailable.Visible = !outlookAvailable;
                this.rbOutlook.Enabled = outlookAvailable;
            }
            else
            {
                this.lbOutlookUnavailable.Visible = false;
                this.rbOutlook.Visible = false;
                this.llOutlookMoreInfo.Visible = false;

                // Using designer positions, the gap is 66 - 43 = 23 pixels; every direct child of
                // the form lying below the Outlook row moves up 23 and the form shrinks by 23.
                int differenceInLocation = this.rbMapi.Location.Y - this.rbOutlook.Location.Y;

                foreach (Control control in this.Controls)
                {
                    if (control.Location.Y > this.rbOutlook.Location.Y)
                    {
                        control.Location = new System.Drawing.Point(control.Location.X, control.Location.Y - differenceInLocation);
                    }
                }

                this.Height -= differenceInLocation;
            }

            this.btnTestSettings.Click += new EventHandler(btnTestSettings_Click);
            this.CommitControlData += new CommitControlDataEvent(EmailSetupDialogNew_CommitControlData);
            this.btnOk.Click += new EventHandler(btnOk_Click);

            // Captured here on the thread that builds the dialog so the background worker can hand
            // the same context to the message it sends.
            this.context = SynchronizationContext.Current;
        }

        /// <summary>
        /// EndEdit commits pending edits on the row before the form closes; it runs even if a later
        /// handler cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.RemoteSiteRow.EndEdit();

            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The binding touches the row and global settings, which are not available while the
            // designer hosts the form.
            if (ControlTools.DesignMode())
            {
                return;
            }

            this.SetupBinding();
        }

        /// <summary>
        /// Replaces each null email column with a default so the bound controls never receive
        /// DBNull, then links the controls to the row and sets their initial enabled state. A null
        /// port becomes 25 and a null system type becomes 0, the Outlook value.
        /// </summary>
        public void SetupBinding()
        {
            if (this.RemoteSiteRow.IsEmailSystemTypeNull())
            {
                this.RemoteSiteRow.EmailSystemType = 0;
            }

            if (this.RemoteSiteRow.IsEmailSMTPServerNull())
            {
                this.RemoteSiteRow.EmailSMTPServer = string.Empty;
            }

            if (this.RemoteSiteRow.IsEmailSMTPFromAddressNull())
            {
                this.RemoteSiteRow.EmailSMTPFromAddress = string.Empty;
            }

            if (this.RemoteSiteRow.IsEmailSMTPFromNameNull())
            {
                this.RemoteSiteRow.EmailSMTPFromName = string.Empty;
            }

            if (this.RemoteSiteRow.IsEmailSMTPUseCustomCredentialsNull())
            {
                this.RemoteSiteRow.EmailSMTPUseCustomCredentials = false;
            }

            if (this.RemoteSiteRow.IsEmailSMTPUserNameNull())
            {
                this.RemoteSiteRow.EmailSMTPUserName = string.Empty;
            }

            if (this.RemoteSiteRow.IsEmailSMTPPasswordNull())
            {
                this.RemoteSiteRow.EmailSMTPPassword = string.Empty;
            }

            if (this.RemoteSiteRow.IsEmailSMTPPortNull())
            {
                this.RemoteSiteRow.EmailSMTPPort = 25;
            }

            if (this.RemoteSiteRow.IsEmailSMTPEnableSslNull())
            {
                this.RemoteSiteRow.EmailSMTPEnableSsl = false;
            }

            // The source covers the whole table, so Position must be moved to this row's index or
            // the controls would show whichever row is first.
            BindingSource source = new BindingSource();
            source.DataSource = this.RemoteSiteRow.Table;
            source.Position = BaseForm.IndexOfRow(source, this.RemoteSiteRow);

            //assign the datacolumn binding navigator to the local user settings table
            LanbeLia.Settings.ApplicationGlobal.TableSchemaDictionary["RemoteSite"] = this.RemoteSiteRow.Table;

            //setup the smtp settings
            ControlTools.AddDBLink(this.rbMapi, "EmailSystemType", source);
            ControlTools.AddDBLink(this.tbSMTPServer, "EmailSMTPServer", source);
            ControlTools.AddDBLink(this.tbSMTPFromAddress, "EmailSMTPFromAddress", source);
            ControlTools.AddDBLink(this.tbSMTPFromName, "EmailSMTPFromName", source);
            ControlTools.AddDBLink(this.rbDefaultCredentials, "EmailSMTPUseCustomCredentials", source);
            ControlTools.AddDBLink(this.tbSMTPUserName, "EmailSMTPUserName", source);
            ControlTools.AddDBLink(this.tbSMTPPassword, "EmailSMTPPassword", source);
            ControlTools.AddDBLink(this.tbSMTPPort, "EmailSMTPPort", source);
            ControlTools.AddDBLink(this.ckSMTPEnableSsl, "EmailSMTPEnableSsl", source);

            //setup smtp sobmenu visibility
            this.gpSMTPSettings.Enabled = this.rbSMTP.Checked;
            this.tbSMTPUserName.Enabled = this.rbSpecifyCredentials.Checked;
            this.tbSMTPPassword.Enabled = this.rbSpecifyCredentials.Checked;

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the SMTP panel enabled only while SMTP is chosen, and the user name and password
        /// boxes enabled only while specified credentials are chosen, whenever one of those radio
        /// buttons commits a change.
        /// </summary>
        private void EmailSetupDialogNew_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if ((control == this.rbSMTP) ||
                (control == this.rbMapi) ||
                (control == this.rbOutlook))
            {
                this.gpSMTPSettings.Enabled = this.rbSMTP.Checked;
            }

            if ((control == this.rbSpecifyCredentials) ||
                (control == this.rbDefaultCredentials))
            {
                this.tbSMTPUserName.Enabled = this.rbSpecifyCredentials.Checked;
                this.tbSMTPPassword.Enabled = this.rbSpecifyCredentials.Checked;
            }
        }

        /// <summary>
        /// Validates, asks for a recipient, then sends on a background worker and shows success or
        /// the returned error.
        /// </summary>
        private void btnTestSettings_Click(object sender, EventArgs e)
        {
            // The server check applies only to SMTP, because the MAPI and Outlook paths do not use
            // the server box.
            if ((this.rbSMTP.Checked) &&
                (string.IsNullOrEmpty(this.tbSMTPServer.Text)))
            {
                BalloonTip.Show(this.tbSMTPServer, "Error", "You must first set an SMTP server");
                return;
            }

            string recipient = string.Empty;

            using (GetValue dialog = new GetValue("Recipient Email Address:", typeof(string)))
            {
                // Cancelling the prompt or leaving it blank ends the test without sending
                // anything.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if(StringTools.IsEmpty(dialog.Value))
                {
                    return;
                }

                recipient = DataTools.ToType<string>(dialog.Value);
            }

            // The recipient passed here reaches BackgroundWorker_DoWork as e.Argument, and the
            // worker's e.Result comes back as ProgressWorkerResult, which is why it is cast to
            // ErrorCode.
            using (ProgressDialog dialog = new ProgressDialog("Sending Test Email...", "Send Test Email", recipient))
            {
                dialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);

                dialog.ShowDialog();

                MelveTor.ErrorCode response = (MelveTor.ErrorCode)dialog.ProgressWorkerResult;

                if (response.Success)
                {
                    BMessageBox.Show("Test Email Successfully Sent.", "Send Test Email", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    LanbeLia.Tools.MiscTools.DisplayError(response, true, false);
                }
            }
        }

        /// <summary>
        /// Set in InitializeSettings and read on the worker thread.
        /// </summary>
        private SynchronizationContext context;

        /// <summary>
        /// Builds and sends the test message from the current, possibly unsaved, control values and
        /// always leaves an ErrorCode in e.Result.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            MelveTor.ErrorCode response = new MelveTor.ErrorCode(true);

            // With SMTP and server "mail" the body ends "Outgoing Server Type:  SMTP (Server:
            // mail)"; the doubled space comes from the leading space on each type name.
            string message = "This is a test email sent out by " + MelveTor.ApplicationTypeStrings.GetString(LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType) + ".";
            message += "\n\nOutgoing Server Type: ";

            // MAPI is tested first, then Outlook; any other state, including no radio checked,
            // falls through to SMTP.
            if (this.rbMapi.Checked == true)
            {
                message += " MAPI";
            }
            else if (this.rbOutlook.Checked == true)
            {
                message += " Outlook";
            }
            else
            {
                message += " SMTP";
                message += " (Server: " + this.tbSMTPServer.Text + ")";
            }

            string subject = "BRALANOR Email Test";
            string recipient = DataTools.ToType<string>(e.Argument);
            string senderAddress = this.tbSMTPFromAddress.Text;

            MelveTor.Tools.BRALANOREmailMessage tempMessage = new MelveTor.Tools.BRALANOREmailMessage(subject, message, recipient, senderAddress);
            tempMessage.SetAppDBSettings(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
            tempMessage.SetLicense(LanbeLia.Settings.ApplicationGlobal.License);
            tempMessage.Context = context;

            // The SMTP fields are filled whatever the transport; UseDefaultSMTPCredentials is
            // fixed to true, and rbSpecifyCredentials decides through UseUserSuppliedUserName
            // whether the typed user name and password are used.
            tempMessage.UseDefaultSMTPCredentials = true;
            tempMessage.UseUserSuppliedUserName = this.rbSpecifyCredentials.Checked;
            tempMessage.SMTPServerName = this.tbSMTPServer.Text;
            tempMessage.SMTPUserName = this.tbSMTPUserName.Text;
            tempMessage.SMTPPassword = this.tbSMTPPassword.Text;
            // The number box holds its value as a double, so it is converted to the int port.
            tempMessage.SMTPPort = this.tbSMTPPort.Value.ToType<int>();
            tempMessage.SenderName = this.tbSMTPFromName.Text;
            tempMessage.SMTPEnableSsl = this.ckSMTPEnableSsl.Checked;

            try
            {
                if (this.rbMapi.Checked == true)
                {
                    // A zero window handle is passed to the MAPI send.
                    response = tempMessage.SendEmailThroughMAPI(IntPtr.Zero, true);
                }
                else if (this.rbOutlook.Checked == true)
                {
                    response = tempMessage.SendEmailThroughOutlook(true);
                }
                else
                {
                    response = tempMessage.SendEmailThroughSMTP();
                }
            }
            catch (Exception ex)
            {
                response = new MelveTor.ErrorCode(false, "Sending test email message failed with the following error: " + ExceptionTools.GetExceptionDetailsString(ex, LanbeLia.Settings.ApplicationGlobal.License));
            }

            e.Result = response;
        }

        /// <summary>
        /// Shows a fixed help text about SMTP; the Outlook and MAPI handlers below work the same
        /// way with their own text.
        /// </summary>
        private void llSMTPMoreInfo_Click(object sender, EventArgs e)
        {
            string message = "SMTP protocol sends e-mail messages by using a specified mail server.  Using SMTP to send emails from the System requires a mail server to send/route its messages.  This protocol is ideal for computers on a network lacking a MAPI client configured with a mail server address, user id, and password.";
            message += "\n\nNOTE:  Your mail server may not allow external e-mails to be sent using SMTP since there is no authentication or profile used when sending e-mails.  One possible solution to this would be to setup an internal e-mail account for each external account you would like to send external messages to, and from there using that e-mail account's authentication capabilities, forward the message out to where ever it needs to go.";

            BMessageBoxWithDetails.Show("SMTP Help", string.Empty, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void llOutlookMoreInfo_Click(object sender, EventArgs e)
        {
            string message = "Selecting Microsoft Outlook as your email system will force the system to send emails through this machine's installation of Microsoft Outlook using the current user's email account.";

            BMessageBoxWithDetails.Show("Outlook Help", string.Empty, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void llMAPIMoreInfo_Click(object sender, EventArgs e)
        {
            string message = "MAPI based e-mail uses functions originally designed by Microsoft.  Using MAPI to send e-mails requries a default mail client to be setup on the computer sending the e-mail(s).  This username/mail client is used for authentication on the default mail server.  \n\nExamples of MAPI supported e-mail clients include Microsoft Outlook, Eudora, and various other MAPI service providers.";

            BMessageBoxWithDetails.Show("MAPI Help", string.Empty, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Disposes the designer container before the base form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout: gpSMTPSettings sits inside groupPanel1 with the transport radios,
        /// and the Value strings set here are replaced in InitializeSettings.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbOutgoingEmailServerType = new LanbeLia.Controls.Common.BLabel();
            this.btnTestSettings = new LanbeLia.Controls.Common.BButton();
            this.lbOutlookUnavailable = new LanbeLia.Controls.Common.BLabel();
            this.rbMapi = new LanbeLia.Controls.Common.BRadioButton();
            this.gpSMTPSettings = new LanbeLia.Controls.GroupPanel();
            this.tbSMTPPort = new LanbeLia.Controls.Common.BNumberBox();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.tbSMTPFromAddress = new LanbeLia.Controls.Common.BTextBox();
            this.tbSMTPPassword = new LanbeLia.Controls.Common.BTextBox();
            this.lbSMTPPassword = new LanbeLia.Controls.Common.BLabel();
            this.tbSMTPUserName = new LanbeLia.Controls.Common.BTextBox();
            this.lbSMTPUserName = new LanbeLia.Controls.Common.BLabel();
            this.ckSMTPEnableSsl = new LanbeLia.Controls.Common.BCheckBox();
            this.rbDefaultCredentials = new LanbeLia.Controls.Common.BRadioButton();
            this.rbSpecifyCredentials = new LanbeLia.Controls.Common.BRadioButton();
            this.lbFromAddress = new LanbeLia.Controls.Common.BLabel();
            this.tbSMTPFromName = new LanbeLia.Controls.Common.BTextBox();
            this.lbFromName = new LanbeLia.Controls.Common.BLabel();
            this.tbSMTPServer = new LanbeLia.Controls.Common.BTextBox();
            this.lbSMTPServer = new LanbeLia.Controls.Common.BLabel();
            this.rbSMTP = new LanbeLia.Controls.Common.BRadioButton();
            this.rbOutlook = new LanbeLia.Controls.Common.BRadioButton();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.llOutlookMoreInfo = new LanbeLia.Controls.Common.BLinkLabel();
            this.llMAPIMoreInfo = new LanbeLia.Controls.Common.BLinkLabel();
            this.llSMTPMoreInfo = new LanbeLia.Controls.Common.BLinkLabel();
            this.btnOk = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.gpSMTPSettings.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbOutgoingEmailServerType
            // 
            this.lbOutgoingEmailServerType.AutoSize = true;
            this.lbOutgoingEmailServerType.BackColor = System.Drawing.Color.LightGray;
            this.lbOutgoingEmailServerType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbOutgoingEmailServerType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOutgoingEmailServerType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbOutgoingEmailServerType.Location = new System.Drawing.Point(10, 24);
            this.lbOutgoingEmailServerType.Name = "lbOutgoingEmailServerType";
            this.lbOutgoingEmailServerType.Size = new System.Drawing.Size(144, 13);
            this.lbOutgoingEmailServerType.TabIndex = 17;
            this.lbOutgoingEmailServerType.Text = "Outgoing Email Server Type:";
            // 
            // btnTestSettings
            // 
            this.btnTestSettings.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnTestSettings.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnTestSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestSettings.ForeColor = System.Drawing.Color.Black;
            this.btnTestSettings.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnTestSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestSettings.Location = new System.Drawing.Point(4, 347);
            this.btnTestSettings.Name = "btnTestSettings";
            this.btnTestSettings.ReadOnly = false;
            this.btnTestSettings.Size = new System.Drawing.Size(130, 23);
            this.btnTestSettings.TabIndex = 26;
            this.btnTestSettings.Text = "Test Email Settings...";
            this.btnTestSettings.UseVisualStyleBackColor = false;
            // 
            // lbOutlookUnavailable
            // 
            this.lbOutlookUnavailable.AutoSize = true;
            this.lbOutlookUnavailable.BackColor = System.Drawing.Color.LightGray;
            this.lbOutlookUnavailable.DefaultColorWhenEnabled = System.Drawing.Color.Red;
            this.lbOutlookUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbOutlookUnavailable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOutlookUnavailable.ForeColor = System.Drawing.Color.Red;
            this.lbOutlookUnavailable.Location = new System.Drawing.Point(229, 45);
            this.lbOutlookUnavailable.Name = "lbOutlookUnavailable";
            this.lbOutlookUnavailable.OverrideCustomColorWithDefault = true;
            this.lbOutlookUnavailable.Size = new System.Drawing.Size(181, 13);
            this.lbOutlookUnavailable.TabIndex = 20;
            this.lbOutlookUnavailable.Text = "[Unavailable: Outlook Not Detected]";
            // 
            // rbMapi
            // 
            this.rbMapi.AutoSize = true;
            this.rbMapi.BackColor = System.Drawing.Color.Transparent;
            this.rbMapi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMapi.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbMapi.Location = new System.Drawing.Point(21, 66);
            this.rbMapi.Name = "rbMapi";
            this.rbMapi.ReadOnly = false;
            this.rbMapi.SelectedValue = null;
            this.rbMapi.Size = new System.Drawing.Size(71, 17);
            this.rbMapi.TabIndex = 21;
            this.rbMapi.TabStop = true;
            this.rbMapi.Text = "Use MAPI";
            this.rbMapi.UseVisualStyleBackColor = false;
            this.rbMapi.Value = "Use MAPI";
            // 
            // gpSMTPSettings
            // 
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
            this.gpSMTPSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpSMTPSettings.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpSMTPSettings.HeaderText = "SMTP Settings";
            this.gpSMTPSettings.Location = new System.Drawing.Point(49, 112);
            this.gpSMTPSettings.Name = "gpSMTPSettings";
            this.gpSMTPSettings.Size = new System.Drawing.Size(471, 229);
            this.gpSMTPSettings.TabIndex = 25;
            // 
            // tbSMTPPort
            // 
            this.tbSMTPPort.BackColor = System.Drawing.SystemColors.Window;
            this.tbSMTPPort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSMTPPort.ForeColor = System.Drawing.Color.Blue;
            this.tbSMTPPort.Location = new System.Drawing.Point(406, 24);
            this.tbSMTPPort.Minimum = 1D;
            this.tbSMTPPort.Name = "tbSMTPPort";
            this.tbSMTPPort.Size = new System.Drawing.Size(54, 21);
            this.tbSMTPPort.TabIndex = 3;
            this.tbSMTPPort.Text = "0";
            this.tbSMTPPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSMTPPort.Value = 0D;
            // 
            // bLabel4
            // 
            this.bLabel4.AssociatedControl = this.tbSMTPFromAddress;
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.LightGray;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(369, 27);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(31, 13);
            this.bLabel4.TabIndex = 2;
            this.bLabel4.Text = "Port:";
            // 
            // tbSMTPFromAddress
            // 
            this.tbSMTPFromAddress.AssociatedLabel = this.lbFromAddress;
            this.tbSMTPFromAddress.BackColor = System.Drawing.SystemColors.Window;
            this.tbSMTPFromAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSMTPFromAddress.ForeColor = System.Drawing.Color.Maroon;
            this.tbSMTPFromAddress.Location = new System.Drawing.Point(89, 78);
            this.tbSMTPFromAddress.Name = "tbSMTPFromAddress";
            this.tbSMTPFromAddress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSMTPFromAddress.Size = new System.Drawing.Size(274, 21);
            this.tbSMTPFromAddress.TabIndex = 7;
            // 
            // tbSMTPPassword
            // 
            this.tbSMTPPassword.AssociatedLabel = this.lbSMTPPassword;
            this.tbSMTPPassword.BackColor = System.Drawing.SystemColors.Window;
            this.tbSMTPPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSMTPPassword.ForeColor = System.Drawing.Color.Maroon;
            this.tbSMTPPassword.Location = new System.Drawing.Point(136, 201);
            this.tbSMTPPassword.Name = "tbSMTPPassword";
            this.tbSMTPPassword.PasswordChar = '*';
            this.tbSMTPPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSMTPPassword.Size = new System.Drawing.Size(274, 21);
            this.tbSMTPPassword.TabIndex = 14;
            this.tbSMTPPassword.UseSystemPasswordChar = true;
            // 
            // lbSMTPPassword
            // 
            this.lbSMTPPassword.AssociatedControl = this.tbSMTPPassword;
            this.lbSMTPPassword.AutoSize = true;
            this.lbSMTPPassword.BackColor = System.Drawing.Color.LightGray;
            this.lbSMTPPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbSMTPPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSMTPPassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbSMTPPassword.Location = new System.Drawing.Point(73, 204);
            this.lbSMTPPassword.Name = "lbSMTPPassword";
            this.lbSMTPPassword.Size = new System.Drawing.Size(57, 13);
            this.lbSMTPPassword.TabIndex = 13;
            this.lbSMTPPassword.Text = "Password:";
            // 
            // tbSMTPUserName
            // 
            this.tbSMTPUserName.AssociatedLabel = this.lbSMTPUserName;
            this.tbSMTPUserName.BackColor = System.Drawing.SystemColors.Window;
            this.tbSMTPUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSMTPUserName.ForeColor = System.Drawing.Color.Maroon;
            this.tbSMTPUserName.Location = new System.Drawing.Point(136, 174);
            this.tbSMTPUserName.Name = "tbSMTPUserName";
            this.tbSMTPUserName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSMTPUserName.Size = new System.Drawing.Size(274, 21);
            this.tbSMTPUserName.TabIndex = 12;
            // 
            // lbSMTPUserName
            // 
            this.lbSMTPUserName.AssociatedControl = this.tbSMTPUserName;
            this.lbSMTPUserName.AutoSize = true;
            this.lbSMTPUserName.BackColor = System.Drawing.Color.LightGray;
            this.lbSMTPUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbSMTPUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSMTPUserName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbSMTPUserName.Location = new System.Drawing.Point(67, 177);
            this.lbSMTPUserName.Name = "lbSMTPUserName";
            this.lbSMTPUserName.Size = new System.Drawing.Size(63, 13);
            this.lbSMTPUserName.TabIndex = 11;
            this.lbSMTPUserName.Text = "User Name:";
            // 
            // ckSMTPEnableSsl
            // 
            this.ckSMTPEnableSsl.AutoSize = true;
            this.ckSMTPEnableSsl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckSMTPEnableSsl.Location = new System.Drawing.Point(88, 105);
            this.ckSMTPEnableSsl.Name = "ckSMTPEnableSsl";
            this.ckSMTPEnableSsl.ReadOnly = false;
            this.ckSMTPEnableSsl.Size = new System.Drawing.Size(78, 17);
            this.ckSMTPEnableSsl.TabIndex = 8;
            this.ckSMTPEnableSsl.Text = "Enable SSL";
            this.ckSMTPEnableSsl.UseVisualStyleBackColor = true;
            // 
            // rbDefaultCredentials
            // 
            this.rbDefaultCredentials.AutoSize = true;
            this.rbDefaultCredentials.BackColor = System.Drawing.Color.Transparent;
            this.rbDefaultCredentials.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDefaultCredentials.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbDefaultCredentials.Location = new System.Drawing.Point(18, 128);
            this.rbDefaultCredentials.Name = "rbDefaultCredentials";
            this.rbDefaultCredentials.ReadOnly = false;
            this.rbDefaultCredentials.SelectedValue = null;
            this.rbDefaultCredentials.Size = new System.Drawing.Size(167, 17);
            this.rbDefaultCredentials.TabIndex = 9;
            this.rbDefaultCredentials.TabStop = true;
            this.rbDefaultCredentials.Text = "Use Default SMTP Credentials";
            this.rbDefaultCredentials.UseVisualStyleBackColor = false;
            this.rbDefaultCredentials.Value = "Use MAPI";
            // 
            // rbSpecifyCredentials
            // 
            this.rbSpecifyCredentials.AutoSize = true;
            this.rbSpecifyCredentials.BackColor = System.Drawing.Color.Transparent;
            this.rbSpecifyCredentials.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSpecifyCredentials.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbSpecifyCredentials.Location = new System.Drawing.Point(18, 151);
            this.rbSpecifyCredentials.Name = "rbSpecifyCredentials";
            this.rbSpecifyCredentials.ReadOnly = false;
            this.rbSpecifyCredentials.SelectedValue = null;
            this.rbSpecifyCredentials.Size = new System.Drawing.Size(146, 17);
            this.rbSpecifyCredentials.TabIndex = 10;
            this.rbSpecifyCredentials.TabStop = true;
            this.rbSpecifyCredentials.Text = "Specify SMTP Credentials";
            this.rbSpecifyCredentials.UseVisualStyleBackColor = false;
            this.rbSpecifyCredentials.Value = "Use Microsoft Outlook";
            // 
            // lbFromAddress
            // 
            this.lbFromAddress.AssociatedControl = this.tbSMTPFromAddress;
            this.lbFromAddress.AutoSize = true;
            this.lbFromAddress.BackColor = System.Drawing.Color.LightGray;
            this.lbFromAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbFromAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFromAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbFromAddress.Location = new System.Drawing.Point(6, 81);
            this.lbFromAddress.Name = "lbFromAddress";
            this.lbFromAddress.Size = new System.Drawing.Size(77, 13);
            this.lbFromAddress.TabIndex = 6;
            this.lbFromAddress.Text = "From Address:";
            // 
            // tbSMTPFromName
            // 
            this.tbSMTPFromName.AssociatedLabel = this.lbFromName;
            this.tbSMTPFromName.BackColor = System.Drawing.SystemColors.Window;
            this.tbSMTPFromName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSMTPFromName.ForeColor = System.Drawing.Color.Maroon;
            this.tbSMTPFromName.Location = new System.Drawing.Point(89, 51);
            this.tbSMTPFromName.Name = "tbSMTPFromName";
            this.tbSMTPFromName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSMTPFromName.Size = new System.Drawing.Size(274, 21);
            this.tbSMTPFromName.TabIndex = 5;
            // 
            // lbFromName
            // 
            this.lbFromName.AssociatedControl = this.tbSMTPFromName;
            this.lbFromName.AutoSize = true;
            this.lbFromName.BackColor = System.Drawing.Color.LightGray;
            this.lbFromName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbFromName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFromName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbFromName.Location = new System.Drawing.Point(18, 54);
            this.lbFromName.Name = "lbFromName";
            this.lbFromName.Size = new System.Drawing.Size(65, 13);
            this.lbFromName.TabIndex = 4;
            this.lbFromName.Text = "From Name:";
            // 
            // tbSMTPServer
            // 
            this.tbSMTPServer.AssociatedLabel = this.lbSMTPServer;
            this.tbSMTPServer.BackColor = System.Drawing.SystemColors.Window;
            this.tbSMTPServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSMTPServer.ForeColor = System.Drawing.Color.Maroon;
            this.tbSMTPServer.Location = new System.Drawing.Point(89, 24);
            this.tbSMTPServer.Name = "tbSMTPServer";
            this.tbSMTPServer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSMTPServer.Size = new System.Drawing.Size(274, 21);
            this.tbSMTPServer.TabIndex = 1;
            // 
            // lbSMTPServer
            // 
            this.lbSMTPServer.AssociatedControl = this.tbSMTPServer;
            this.lbSMTPServer.AutoSize = true;
            this.lbSMTPServer.BackColor = System.Drawing.Color.LightGray;
            this.lbSMTPServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbSMTPServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSMTPServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbSMTPServer.Location = new System.Drawing.Point(19, 27);
            this.lbSMTPServer.Name = "lbSMTPServer";
            this.lbSMTPServer.Size = new System.Drawing.Size(64, 13);
            this.lbSMTPServer.TabIndex = 0;
            this.lbSMTPServer.Text = "Mail Server:";
            // 
            // rbSMTP
            // 
            this.rbSMTP.AutoSize = true;
            this.rbSMTP.BackColor = System.Drawing.Color.Transparent;
            this.rbSMTP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSMTP.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbSMTP.Location = new System.Drawing.Point(22, 89);
            this.rbSMTP.Name = "rbSMTP";
            this.rbSMTP.ReadOnly = false;
            this.rbSMTP.SelectedValue = null;
            this.rbSMTP.Size = new System.Drawing.Size(72, 17);
            this.rbSMTP.TabIndex = 23;
            this.rbSMTP.TabStop = true;
            this.rbSMTP.Text = "Use SMTP";
            this.rbSMTP.UseVisualStyleBackColor = false;
            this.rbSMTP.Value = "Use SMTP";
            // 
            // rbOutlook
            // 
            this.rbOutlook.AutoSize = true;
            this.rbOutlook.BackColor = System.Drawing.Color.Transparent;
            this.rbOutlook.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbOutlook.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbOutlook.Location = new System.Drawing.Point(21, 43);
            this.rbOutlook.Name = "rbOutlook";
            this.rbOutlook.ReadOnly = false;
            this.rbOutlook.SelectedValue = null;
            this.rbOutlook.Size = new System.Drawing.Size(130, 17);
            this.rbOutlook.TabIndex = 18;
            this.rbOutlook.TabStop = true;
            this.rbOutlook.Text = "Use Microsoft Outlook";
            this.rbOutlook.UseVisualStyleBackColor = false;
            this.rbOutlook.Value = "Use Microsoft Outlook";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.llSMTPMoreInfo);
            this.groupPanel1.Controls.Add(this.btnTestSettings);
            this.groupPanel1.Controls.Add(this.rbOutlook);
            this.groupPanel1.Controls.Add(this.lbOutgoingEmailServerType);
            this.groupPanel1.Controls.Add(this.rbSMTP);
            this.groupPanel1.Controls.Add(this.gpSMTPSettings);
            this.groupPanel1.Controls.Add(this.lbOutlookUnavailable);
            this.groupPanel1.Controls.Add(this.rbMapi);
            this.groupPanel1.Controls.Add(this.llMAPIMoreInfo);
            this.groupPanel1.Controls.Add(this.llOutlookMoreInfo);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "General Email Setup";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(571, 379);
            this.groupPanel1.TabIndex = 28;
            // 
            // llOutlookMoreInfo
            // 
            this.llOutlookMoreInfo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llOutlookMoreInfo.AutoSize = true;
            this.llOutlookMoreInfo.BackColor = System.Drawing.Color.LightGray;
            this.llOutlookMoreInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llOutlookMoreInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llOutlookMoreInfo.LinkColor = System.Drawing.Color.Green;
            this.llOutlookMoreInfo.Location = new System.Drawing.Point(157, 45);
            this.llOutlookMoreInfo.Name = "llOutlookMoreInfo";
            this.llOutlookMoreInfo.Size = new System.Drawing.Size(66, 13);
            this.llOutlookMoreInfo.TabIndex = 19;
            this.llOutlookMoreInfo.TabStop = true;
            this.llOutlookMoreInfo.Text = "More Info...";
            // 
            // llMAPIMoreInfo
            // 
            this.llMAPIMoreInfo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llMAPIMoreInfo.AutoSize = true;
            this.llMAPIMoreInfo.BackColor = System.Drawing.Color.LightGray;
            this.llMAPIMoreInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llMAPIMoreInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llMAPIMoreInfo.LinkColor = System.Drawing.Color.Green;
            this.llMAPIMoreInfo.Location = new System.Drawing.Point(99, 68);
            this.llMAPIMoreInfo.Name = "llMAPIMoreInfo";
            this.llMAPIMoreInfo.Size = new System.Drawing.Size(66, 13);
            this.llMAPIMoreInfo.TabIndex = 22;
            this.llMAPIMoreInfo.TabStop = true;
            this.llMAPIMoreInfo.Text = "More Info...";
            // 
            // llSMTPMoreInfo
            // 
            this.llSMTPMoreInfo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llSMTPMoreInfo.AutoSize = true;
            this.llSMTPMoreInfo.BackColor = System.Drawing.Color.LightGray;
            this.llSMTPMoreInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llSMTPMoreInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llSMTPMoreInfo.LinkColor = System.Drawing.Color.Green;
            this.llSMTPMoreInfo.Location = new System.Drawing.Point(100, 91);
            this.llSMTPMoreInfo.Name = "llSMTPMoreInfo";
            this.llSMTPMoreInfo.Size = new System.Drawing.Size(66, 13);
            this.llSMTPMoreInfo.TabIndex = 24;
            this.llSMTPMoreInfo.TabStop = true;
            this.llSMTPMoreInfo.Text = "More Info...";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOk.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(507, 408);
            this.btnOk.Name = "btnOk";
            this.btnOk.ReadOnly = false;
            this.btnOk.Size = new System.Drawing.Size(76, 23);
            this.btnOk.TabIndex = 30;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 400);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(571, 2);
            this.bevelLine1.TabIndex = 29;
            this.bevelLine1.TabStop = false;
            // 
            // EmailSetupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 443);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.groupPanel1);
            this.Name = "EmailSetupDialog";
            this.Text = "Email Setup Dialog";
            this.gpSMTPSettings.ResumeLayout(false);
            this.gpSMTPSettings.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
