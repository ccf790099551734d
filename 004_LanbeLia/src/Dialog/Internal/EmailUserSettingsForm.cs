/*
 * Edits one user's email frequency and daily send time, kept inside server-wide email settings
 * that come from and go back to an email service. If server settings are passed in, the
 * constructor prepares the user entry. Otherwise OnLoad fetches the settings on a background
 * worker behind a progress dialog and prepares the entry afterwards. The OK handler validates and
 * writes the chosen values into that entry, and OnClosed sends the whole settings object back only
 * when this form loaded it successfully. A missing service address or a failed load switches the
 * form to read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Threading;
using MelveTor.Tools.Email;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Class to edit a user's email preferences.
	/// </summary>
	public class EmailUserSettingsForm : LanbeLia.Dialog.Base.BRALANORForm
	{
		#region Fields

		private UserEmailSettings _userEmailSettings = null;
		private EmailServerSettings _emailServerSettings = null;
		private ApplicationType _applicationType = ApplicationType.NotSet;
		/// <summary>
		/// This flag is set true only in RunWorkerCompleted after a successful fetch, so settings
		/// passed to the constructor are not saved back by OnClosed.
		/// </summary>
		private bool _loadedEmailUserSettings = false;
		private string _userName = string.Empty;

		private IContainer components = null;
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BComboBox comboFrequency;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BLabel bLabel2;
		private LanbeLia.Controls.Common.BTimeTextBox tbDailyTime;

		#endregion

		#region (De)constructor
		/// <summary>
		/// Passes null server settings, which defers loading to OnLoad, and takes the application
		/// type and user name from the global settings.
		/// </summary>
		public EmailUserSettingsForm()
			: this(null, Settings.ApplicationGlobal.ApplicationConstants.ApplicationType, Settings.ApplicationGlobal.User.Username)
		{

		}

		public EmailUserSettingsForm(EmailServerSettings emailServerSettings, ApplicationType application, string userName)
		{
			InitializeComponent();
			this.okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);

			_applicationType = application;
			_userName = userName;
			_emailServerSettings = emailServerSettings;

			if (_emailServerSettings != null)
			{
				SetupUserEmailSettings(_applicationType, _userName);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			// An empty service address skips the save without a message, an unreachable service
			// shows an error, and exceptions are reported rather than thrown.
			if (_loadedEmailUserSettings && _emailServerSettings != null)
			{
				try
				{
					string emailServiceServer = Settings.ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer;
					if (!string.IsNullOrEmpty(emailServiceServer))
					{
						if (BRALANOREmailServerClient.CanConnectToEmailService(emailServiceServer))
						{
							BRALANOREmailServerClient client = BRALANOREmailServerClient.GetEmailServiceClient(emailServiceServer);
							client.SetEmailServerSettings(_emailServerSettings);
						}
						else
						{
							UserInterface.BMessageBox.ShowError("Unable to connect to email service on the server '" + emailServiceServer + " to save settings.");
						}
					}
				}
				catch (Exception ex)
				{
					UserInterface.BMessageBoxWithDetails.ShowError("Unable to save settings.", ex);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Events Handlers

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The fetch happens only when the constructor had no settings, so
			// SetupUserEmailSettings runs at most once and the combo items are added once.
			if (_emailServerSettings == null)
			{
				LoadEmailServerSettings();

				if (_emailServerSettings != null)
				{
					SetupUserEmailSettings(_applicationType, _userName);
				}
			}
		}

		/// <summary>
		/// Loads the email server settings from the email service.
		/// </summary>
		private void LoadEmailServerSettings()
		{
			string emailServiceServer = Settings.ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer;
			if (string.IsNullOrEmpty(emailServiceServer))
			{
				UserInterface.BMessageBox.ShowWarning("The current database is not currently set up to send emails through the BS&A Email service.");

				//set the form to read-only
				LanbeLia.UserInterface.ControlTools.SetReadOnly(this, true);

				return;
			}

			using (Dialog.Common.ProgressDialog progressDialog = new Dialog.Common.ProgressDialog("Loading Email Server Settings...", "Loading Email Server Settings", emailServiceServer))
			{

				progressDialog.DisplayCancelButton = false;
				progressDialog.Style = ProgressBarStyle.Marquee;
				progressDialog.MinimumDisplayTime = 1000;

				// DoWork stores the fetched settings directly in _emailServerSettings, which
				// OnLoad checks after ShowDialog returns. RunWorkerCompleted turns the ErrorCode
				// into the success flag, or into an error message and read-only mode.
				progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
				progressDialog.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
				progressDialog.ShowDialog();

				if (progressDialog.Result != CompletionResult.Completed || progressDialog.ErrorCode.Success == false)
				{
					// Show the error, return
					if (progressDialog.ErrorCode.Success == false)
					{
						Tools.MiscTools.DisplayError(progressDialog.ErrorCode, true, "Error Loading Email Server Settings");
					}
				}
			}
		}

		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			string emailServiceServer = e.Argument as string;

			// A null or empty server name yields a failed ErrorCode without any connection
			// attempt.
			if (string.IsNullOrEmpty(emailServiceServer))
			{
				e.Result = new ErrorCode(false, "No email server address set up.");
				return;
			}
			try
			{
				if (BRALANOREmailServerClient.CanConnectToEmailService(emailServiceServer))
				{
					BRALANOREmailServerClient client = BRALANOREmailServerClient.GetEmailServiceClient(emailServiceServer);
					_emailServerSettings = client.GetEmailServerSettings();	
				}
				else
				{
					e.Result = new ErrorCode(false, "Unable to connect to email service on the server '" + emailServiceServer + ".");
					return;
				}
			}
			catch (Exception ex)
			{
				e.Result = MelveTor.Tools.ExceptionTools.GetErrorCode(ex, Settings.ApplicationGlobal.License);
				return;
			}


			e.Result = new ErrorCode(true);
		}

		private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A result that is not an ErrorCode leaves the flag false, so nothing is saved on
			// close.
			if (e.Result is ErrorCode)
			{
				ErrorCode ec = (ErrorCode)e.Result;
				if (!ec.Success)
				{
					Tools.MiscTools.DisplayError(ec, false, false);
					LanbeLia.UserInterface.ControlTools.SetReadOnly(this, true);
					return;
				}

				_loadedEmailUserSettings = true;
			}
		}

		private void SetupUserEmailSettings(ApplicationType application, string userName)
		{
			if (_emailServerSettings == null)
				return;

			// A user with no entry gets a new default one registered in the server settings, so OK
			// always has an object to update.
			_userEmailSettings = _emailServerSettings.GetUserEmailSettings(application, userName);
			if (_userEmailSettings == null)
			{
				_userEmailSettings = new UserEmailSettings();
				_emailServerSettings.SetUserEmailSettings(application, userName, _userEmailSettings);
			}

			this.comboFrequency.Items.AddRange(SendEmailFrequencyStrings.GetArray());
			// The combo index is the enum value, so SendEmailFrequencyStrings must list its
			// strings in SendEmailFrequency order. The OK handler casts the index back the same
			// way.
			this.comboFrequency.SelectedIndex = (int)_userEmailSettings.EmailFrequency;

			this.tbDailyTime.DateTime = _userEmailSettings.EmailDailyTime;
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			if (_userEmailSettings == null)
				return;

			// An empty time is rejected only for Daily; other frequencies accept an empty box and
			// keep the stored time.
			if (!this.tbDailyTime.DateTime.HasValue && this.comboFrequency.SelectedIndex == (int)SendEmailFrequency.Daily)
			{
				UserInterface.BalloonTip.Show(this.tbDailyTime, "Error", "You must enter a valid daily email time.");
				// Resetting DialogResult to None keeps the form open with the balloon tip shown,
				// so the time can be corrected.
				this.DialogResult = DialogResult.None;
				return;
			}

			_userEmailSettings.EmailFrequency = (SendEmailFrequency)this.comboFrequency.SelectedIndex;
			if (this.tbDailyTime.DateTime.HasValue)
				_userEmailSettings.EmailDailyTime = this.tbDailyTime.DateTime.Value;
		}
		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.comboFrequency = new LanbeLia.Controls.Common.BComboBox();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
			this.tbDailyTime = new LanbeLia.Controls.Common.BTimeTextBox();
			this.SuspendLayout();
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(343, 84);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 5;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 76);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(507, 2);
			this.bevelLine1.TabIndex = 4;
			this.bevelLine1.TabStop = false;
			// 
			// comboFrequency
			// 
			this.comboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFrequency.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboFrequency.ForeColor = System.Drawing.Color.Green;
			this.comboFrequency.FormattingEnabled = true;
			this.comboFrequency.Location = new System.Drawing.Point(125, 12);
			this.comboFrequency.Name = "comboFrequency";
			this.comboFrequency.Size = new System.Drawing.Size(371, 21);
			this.comboFrequency.TabIndex = 1;
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(12, 15);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(107, 13);
			this.bLabel1.TabIndex = 0;
			this.bLabel1.Text = "Frequency of Emails:";
			// 
			// bLabel2
			// 
			this.bLabel2.AutoSize = true;
			this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel2.Location = new System.Drawing.Point(33, 42);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new System.Drawing.Size(86, 13);
			this.bLabel2.TabIndex = 2;
			this.bLabel2.Text = "Daily Email Time:";
			// 
			// tbDailyTime
			// 
			this.tbDailyTime.BackColor = System.Drawing.SystemColors.Window;
			this.tbDailyTime.DateTime = null;
			this.tbDailyTime.DateTimeNotNull = new System.DateTime(((long)(0)));
			this.tbDailyTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbDailyTime.ForeColor = System.Drawing.Color.Maroon;
			this.tbDailyTime.Location = new System.Drawing.Point(125, 39);
			this.tbDailyTime.Mask = "90:00 >LL";
			this.tbDailyTime.Name = "tbDailyTime";
			this.tbDailyTime.PromptChar = ' ';
			this.tbDailyTime.Size = new System.Drawing.Size(77, 21);
			this.tbDailyTime.SkipLiterals = false;
			this.tbDailyTime.TabIndex = 3;
			// 
			// EmailUserSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(531, 121);
			this.Controls.Add(this.tbDailyTime);
			this.Controls.Add(this.bLabel2);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.comboFrequency);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.bevelLine1);
			this.Name = "EmailUserSettingsForm";
			this.Text = "User Email Preferences Setup";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
