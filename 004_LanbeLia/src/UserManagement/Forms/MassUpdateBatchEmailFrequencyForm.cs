/*
 * Lets an operator apply one batch email frequency and daily time to every chosen user and
 * application pair on the email service. The constructor fills the frequency list and both table
 * pickers, and pressing OK goes through OnClosing to RunProcess. RunProcess calls ValidateOptions,
 * which connects and loads the server's settings into _emailServerSettings, then gathers the
 * picker selections, asks for confirmation and runs BackgroundWorker_DoWork under a progress
 * dialog. The worker edits that shared settings object in memory and writes it back in one call,
 * so ValidateOptions must succeed first. Any failure cancels the close, so the form stays open
 * with the user's choices intact.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LanbeLia.UserInterface;
using MelveTor;
using LanbeLia.Tools;
using LanbeLia.Settings;
using MelveTor.Tools.Email;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Base;
using System.Collections.Generic;
using System.ComponentModel;
using MelveTor.Threading;


namespace LanbeLia.UserManagement.Forms
{
	
	
	public class MassUpdateBatchEmailFrequencyForm : BRALANORForm
	{
        /// <summary>
        /// Null until ValidateOptions reads it from the server; BackgroundWorker_DoWork then
        /// changes this same object and sends it back.
        /// </summary>
        EmailServerSettings _emailServerSettings;
        /// <summary>
        /// The caller's table, shown in the user picker; its rows need the userName and name
        /// columns the picker binds to, and RunProcess reads userName from the selected rows.
        /// </summary>
        DataTable tableBRALANORUsers;

        System.ComponentModel.IContainer components = null;
        
        public MassUpdateBatchEmailFrequencyForm(DataTable tableBRALANORUsers) : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
            this.tableBRALANORUsers = tableBRALANORUsers;

            // The chosen combo index is used directly as a SendEmailFrequency value later, so the
            // string array's order must match the enum's.
            comboFrequency.Items.AddRange(SendEmailFrequencyStrings.GetArray());
            comboFrequency.SelectedIndex = 2;
            // Fills the time box with 16:30 so a daily time is present unless the user clears it.
            tbDailyTime.DateTime = new DateTime(2008, 8, 13, 16, 30, 0);

            SetupPicker();
        }

        /// <summary>
        /// Each picker shows its table in a left "available" list and moves rows to a right
        /// "selected" list, which RunProcess reads back.
        /// </summary>
        void SetupPicker()
        {
            // Setup available columns on user picker
            pickerBRALANORUsers.AddColumn("username", "User Name", GridColumnTypes.TextBox, "userName");
            pickerBRALANORUsers.AddColumn("name", "Full Name", GridColumnTypes.TextBox, "name");
            pickerBRALANORUsers.LeftTableLabel = "Available Users";
            pickerBRALANORUsers.RightTableLabel = "Selected Users";

            // Send datatable to user picker
            pickerBRALANORUsers.SetDataTable(tableBRALANORUsers);

            // Populate available applications, sorted by friendly name
            DataTable tableApplications = new DataTable();

            tableApplications.Columns.Add(new DataColumn("application", typeof(short)));
            tableApplications.Columns.Add(new DataColumn("name", typeof(string)));

            // Keying by friendly name sorts the rows alphabetically, and a repeated name keeps
            // only the last enum value seen.
            SortedList<string, short> applications = new SortedList<string, short>();

            foreach (string friendlyName in ApplicationTypeStrings.GetArray())
                applications[friendlyName] = ApplicationTypeStrings.GetEnum(friendlyName).ToType<short>();

            foreach (KeyValuePair<string, short> pair in applications)
            {
                // The listed application values never reach the picker; every other value becomes
                // a row of value and name.
                switch (pair.Value)
                {
                    case 0:
                    case 29:
                    case 22:
                    case 36:
                    case 33:
                    case 31:
                    case 28:
                        break;
                    default:
                        tableApplications.Rows.Add(pair.Value, pair.Key);
                        break;
                }
            }

            // Send datatable to user picker
            pickerApplications.SetDataTable(tableApplications);

            pickerApplications.AddColumn("name", "Application", GridColumnTypes.TextBox, "name");
            pickerApplications.LeftTableLabel = "Available Applications";
            pickerApplications.RightTableLabel = "Selected Applications";
        }

        
        /// <summary>
        /// Returns the first failure found, checked in this order: no server configured, no
        /// connection, no client, no settings read, then daily frequency chosen without a time.
        /// </summary>
        ErrorCode ValidateOptions()
        {
            string server = ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer;

            if (server.IsNullOrEmpty())
                return new ErrorCode(false, "Cannot update batch email frequency preferences because no email service address has been specified in the email setup");

            if (!BRALANOREmailServerClient.CanConnectToEmailService(server))
                return new ErrorCode(false, "Unable to connect to email service on the server '" + server + ".");

            BRALANOREmailServerClient client = BRALANOREmailServerClient.GetEmailServiceClient(server);

            if (client == null)
                return new ErrorCode(false, "An unknown error occcured while connecting to email service on the server '" + server + ".");

            _emailServerSettings = client.GetEmailServerSettings();

            // Do not check notification settings as we will add them if they do not exist for a user
            if (_emailServerSettings == null)
                return new ErrorCode(false, "Failed to read email server settings from server '" + server + ".");
       
            // A time is required only for the daily frequency; for any other frequency a blank
            // time later becomes DateTime's default through GetValueOrDefault.
            if (!tbDailyTime.DateTime.HasValue && comboFrequency.SelectedIndex == (short)SendEmailFrequency.Daily)
                return new ErrorCode(false, "You must enter a valid daily email time.");

            return new ErrorCode(true);
        }

        /// <summary>
        /// Runs validation, collects the selections, asks for confirmation and only then runs the
        /// update, stopping with an error code at the first step that fails.
        /// </summary>
        ErrorCode RunProcess()
        {
            ErrorCode failedMessage = ValidateOptions();

            if(!failedMessage.Success)
                return failedMessage;

            // Get selected users
            DataTable tableSelectedUsers = pickerBRALANORUsers.GetRightDataTable();

            List<string> userNames = new List<string>();

            foreach (DataRow dr in tableSelectedUsers.Rows)
                userNames.Add(dr["userName"].ToType<string>());

            // An empty user selection stops here before any server change.
            if (userNames.Count == 0)
                return new ErrorCode(false, "No users selected to update.");

            // Get selected applications
            DataTable tableSelectedApplications = pickerApplications.GetRightDataTable();

            List<ApplicationType> selectedApplications = new List<ApplicationType>();

            foreach (DataRow dr in tableSelectedApplications.Rows)
            {
                ApplicationType application = dr["application"].ToType<ApplicationType>();

                // Repeated application rows are skipped so each application is updated once; user
                // names are not checked for repeats.
                if(!selectedApplications.Contains(application))
                    selectedApplications.Add(application);
            }

            if (selectedApplications.Count == 0)
                return new ErrorCode(false, "No applications selected to update.");

    		DialogResult answer = BMessageBox.Show("Are you sure you wish to update all the selected users/applications to use the currently selected batch email frequency settings?", "Update Batch Email Frequency", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // A refusal is returned as a failure so OnClosing keeps the form open.
            if (answer != DialogResult.Yes)
                return new ErrorCode(false, "User cancelled");

            // The argument array's order must match the indexes BackgroundWorker_DoWork unpacks:
            // users, applications, frequency index, time.
            using (ProgressDialog pd = new ProgressDialog("Updating user batch email frequency settings...", "Update Batch Email Frequency", new object[4] { userNames, selectedApplications, comboFrequency.SelectedIndex, tbDailyTime.DateTime.GetValueOrDefault() }))
            {
                pd.DisplayCancelButton = false;
                pd.Style = ProgressBarStyle.Marquee;
                pd.MinimumDisplayTime = 1000;
                pd.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                pd.ShowDialog();

                // Only a failing worker error code is passed back; every other outcome reaches the
                // success return below.
                if (pd.Result != CompletionResult.Completed || !pd.ErrorCode.Success)
                {
                    if (!pd.ErrorCode.Success)
                        return pd.ErrorCode;
                }
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Sets the same frequency and time for each application and user pair, then saves the
        /// whole settings object once. For example, 2 applications and 3 users give 6
        /// SetUserEmailSettings calls followed by one SetEmailServerSettings call.
        /// </summary>
        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // parse args from client
            object[] args = (object[])e.Argument;

            List<string> userNames = (List<string>)args[0];
            List<ApplicationType> applications = (List<ApplicationType>)args[1];
            // The combo index is cast straight to the enum, which relies on the order set in the
            // constructor.
            SendEmailFrequency frequency = ((int)args[2]).ToType<SendEmailFrequency>();
            DateTime dailyTime = ((DateTime)args[3]).ToType<DateTime>();

            foreach(ApplicationType application in applications)
            {
                foreach (string userName in userNames)
                {
                    UserEmailSettings userSettings = _emailServerSettings.GetUserEmailSettings(application, userName);
                    
                    // A pair with no stored settings gets a new object, so missing pairs are added
                    // rather than skipped.
                    if (userSettings == null)
                        userSettings = new UserEmailSettings();

                    userSettings.EmailFrequency = frequency;
                    userSettings.EmailDailyTime = dailyTime;

                    _emailServerSettings.SetUserEmailSettings(application, userName, userSettings);
                }
            }

            // Gets a fresh client from the server setting rather than reusing the one from
            // validation.
            BRALANOREmailServerClient client = BRALANOREmailServerClient.GetEmailServiceClient(ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer);

            client.SetEmailServerSettings(_emailServerSettings);

            // Read back by RunProcess through pd.ErrorCode.
            e.Result = new ErrorCode(true);
        }
        
        /// <summary>
        /// Only an OK result runs the update; any other DialogResult closes at once with no change.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
                ErrorCode ret = RunProcess();

                if (!ret.Success)
				{
                    // A failure whose combined error string is empty still cancels the close, just
                    // with no message shown.
                    if(!ret.GetCombinedErrorString().IsNullOrEmpty())
					    MiscTools.DisplayError(ret, false, false);
    					
					// Cancelling the close keeps the form open so the user can fix the choices and
					// press OK again.
					e.Cancel = true;
					
					return;
				}
				
                BMessageBox.Show("User batch email frequencies successfully updated.", "Update Batch Email Frequency", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
			
            base.OnClosing(e);

            return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only a managed dispose releases the components container, and base.Dispose always
			// runs afterward.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bWinGroupBox2 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.tbDailyTime = new LanbeLia.Controls.Common.BTimeTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.comboFrequency = new LanbeLia.Controls.Common.BComboBox();
            this.pickerBRALANORUsers = new LanbeLia.Controls.Common.BTablePicker();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel = new LanbeLia.Controls.OkCancel();
            this.pickerApplications = new LanbeLia.Controls.Common.BTablePicker();
            this.bWinGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 543);
            // 
            // bWinGroupBox2
            // 
            this.bWinGroupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox2.Controls.Add(this.tbDailyTime);
            this.bWinGroupBox2.Controls.Add(this.bLabel2);
            this.bWinGroupBox2.Controls.Add(this.bLabel1);
            this.bWinGroupBox2.Controls.Add(this.comboFrequency);
            this.bWinGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bWinGroupBox2.Location = new System.Drawing.Point(12, 12);
            this.bWinGroupBox2.Name = "bWinGroupBox2";
            this.bWinGroupBox2.Size = new System.Drawing.Size(960, 82);
            this.bWinGroupBox2.TabIndex = 6;
            this.bWinGroupBox2.TabStop = false;
            this.bWinGroupBox2.Text = "Email Options";
            // 
            // tbDailyTime
            // 
            this.tbDailyTime.BackColor = System.Drawing.SystemColors.Window;
            this.tbDailyTime.DateTime = null;
            this.tbDailyTime.DateTimeNotNull = new System.DateTime(((long)(0)));
            this.tbDailyTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDailyTime.ForeColor = System.Drawing.Color.Maroon;
            this.tbDailyTime.Location = new System.Drawing.Point(119, 47);
            this.tbDailyTime.Mask = "90:00 >LL";
            this.tbDailyTime.Name = "tbDailyTime";
            this.tbDailyTime.PromptChar = ' ';
            this.tbDailyTime.Size = new System.Drawing.Size(77, 21);
            this.tbDailyTime.SkipLiterals = false;
            this.tbDailyTime.TabIndex = 7;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(27, 50);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(86, 13);
            this.bLabel2.TabIndex = 6;
            this.bLabel2.Text = "Daily Email Time:";
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(6, 23);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(107, 13);
            this.bLabel1.TabIndex = 4;
            this.bLabel1.Text = "Frequency of Emails:";
            // 
            // comboFrequency
            // 
            this.comboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFrequency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboFrequency.ForeColor = System.Drawing.Color.Green;
            this.comboFrequency.FormattingEnabled = true;
            this.comboFrequency.Location = new System.Drawing.Point(119, 20);
            this.comboFrequency.Name = "comboFrequency";
            this.comboFrequency.Size = new System.Drawing.Size(371, 21);
            this.comboFrequency.TabIndex = 5;
            // 
            // pickerBRALANORUsers
            // 
            this.pickerBRALANORUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pickerBRALANORUsers.Location = new System.Drawing.Point(12, 100);
            this.pickerBRALANORUsers.Name = "pickerBRALANORUsers";
            this.pickerBRALANORUsers.Size = new System.Drawing.Size(964, 234);
            this.pickerBRALANORUsers.TabIndex = 23;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 525);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(960, 2);
            this.bevelLine1.TabIndex = 24;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel
            // 
            this.okCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel.CancelButtonText = "&Cancel";
            this.okCancel.CanceledEnabled = true;
            this.okCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel.Location = new System.Drawing.Point(796, 533);
            this.okCancel.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel.Name = "okCancel";
            this.okCancel.OkButtonText = "&OK";
            this.okCancel.OkEnabled = true;
            this.okCancel.ShowCancel = true;
            this.okCancel.ShowOk = true;
            this.okCancel.Size = new System.Drawing.Size(176, 25);
            this.okCancel.TabIndex = 25;
            // 
            // pickerApplications
            // 
            this.pickerApplications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pickerApplications.Location = new System.Drawing.Point(12, 340);
            this.pickerApplications.Name = "pickerApplications";
            this.pickerApplications.Size = new System.Drawing.Size(964, 179);
            this.pickerApplications.TabIndex = 26;
            // 
            // MassUpdateBatchEmailFrequencyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 569);
            this.Controls.Add(this.pickerApplications);
            this.Controls.Add(this.okCancel);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.pickerBRALANORUsers);
            this.Controls.Add(this.bWinGroupBox2);
            this.Name = "MassUpdateBatchEmailFrequencyForm";
            this.Text = "Mass Update Batch Email Frequency";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.bWinGroupBox2, 0);
            this.Controls.SetChildIndex(this.pickerBRALANORUsers, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.okCancel, 0);
            this.Controls.SetChildIndex(this.pickerApplications, 0);
            this.bWinGroupBox2.ResumeLayout(false);
            this.bWinGroupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Controls created and laid out in InitializeComponent; the two pickers and the frequency
        /// and time inputs are the ones the logic above reads.
        /// </summary>
        private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox2;
        private LanbeLia.Controls.Common.BTablePicker pickerBRALANORUsers;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.OkCancel okCancel;
        private LanbeLia.Controls.Common.BTimeTextBox tbDailyTime;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BComboBox comboFrequency;
        private LanbeLia.Controls.Common.BTablePicker pickerApplications;
    }
}
