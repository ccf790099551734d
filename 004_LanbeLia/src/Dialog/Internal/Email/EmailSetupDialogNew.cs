/*
 * Lets the user choose how the application sends email (MAPI, SMTP, the rbOutlook option, or a
 * remote email service) and, for the service, edit the list of database connections that service
 * monitors. The email controls are bound by property name in SetupBinding. The service's own
 * settings are fetched into _emailSettings by a progress dialog whose background worker calls the
 * service client. Grid add, copy, edit, delete, remove-all and import change only _emailSettings
 * in memory, switch the form to edit mode, set emailServerSettingsChanged and rebuild the grid
 * from scratch. OnSaveClick validates the choice, lets the base form save the bound values, and
 * only then uploads _emailSettings to the service.
 */
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Interfaces;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Tools.DeserializationBinders;
using MelveTor.Tools.Email;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Internal.Email
{
	/// <summary>
	/// Form whose bound fields use property names (EmailSystemType, EmailServiceServer and others)
	/// that this class also reads from ApplicationGlobal.ApplicationDatabaseSettings, the object
	/// passed to the base constructor.
	/// </summary>
	public class EmailSetupDialogNew : PersistentForm
	{
		/// <summary>
		/// Captured from SynchronizationContext.Current in InitializeSettings, which runs on the
		/// thread constructing the form, and passed into the test email arguments as Context.
		/// </summary>
		private SynchronizationContext context;

		/// <summary>
		/// Working copy of the service's settings: a dictionary of per-database email settings
		/// keyed by connection key, plus a ConnectionsTable list that drives the grid. Each
		/// LoadEmailServerSettings call first replaces it with an empty object.
		/// </summary>
		private MelveTor.Tools.Email.EmailServerSettings _emailSettings = null;

		/// <summary>
		/// Build date reported by the service on the last successful load; null until then. A null
		/// value passes both minimum-date checks.
		/// </summary>
		private DateTime? emailServiceBuildDate;

		/// <summary>
		/// Set by every path that changes _emailSettings or the service server;
		/// SaveEmailServiceSettingsToServer uploads nothing while it is false.
		/// </summary>
		private bool emailServerSettingsChanged = false;

		private IContainer components;

		/// <summary>
		/// InitializeComponent must run first because InitializeSettings wires events on the
		/// controls it creates. If the database settings have no service server but the local
		/// application settings do, that value is copied in before binding, so the text box shows
		/// it.
		/// </summary>
		public EmailSetupDialogNew() : base(true, ApplicationGlobal.ApplicationDatabaseSettings)
		{
			this.InitializeComponent();
			if (ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer.IsNullOrEmpty() && !ApplicationGlobal.ApplicationSettings.EmailServiceServer.IsNullOrEmpty())
			{
				ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer = ApplicationGlobal.ApplicationSettings.EmailServiceServer;
			}
			this.InitializeSettings();
		}

		/// <summary>
		/// Replaces the designer's string Values on the radio buttons with the EmailSystemType
		/// members they stand for. Only rbMapi is linked to EmailSystemType in SetupBinding.
		/// </summary>
		private void InitializeSettings()
		{
			this.rbMapi.Value = MelveTor.EmailSystemType.MAPI;
			this.rbSMTP.Value = MelveTor.EmailSystemType.SMTP;
			this.rbOutlook.Value = MelveTor.EmailSystemType.Outlook;
			this.rbEmailService.Value = MelveTor.EmailSystemType.BRALANOREmailService;
			this.tbSMTPUserName.IgnoreForceCaps = true;
			this.tbSMTPPassword.IgnoreForceCaps = true;
			// The two credential radios carry booleans because rbDefaultCredentials is bound to
			// EmailSMTPUseCustomCredentials. Choosing "specify" stores true, and choosing the
			// default credentials stores false.
			this.rbDefaultCredentials.Value = false;
			this.rbSpecifyCredentials.Value = true;
			this.llMAPIMoreInfo.Click += this.llMAPIMoreInfo_Click;
			this.llOutlookMoreInfo.Click += this.llOutlookMoreInfo_Click;
			this.llSMTPMoreInfo.Click += this.llSMTPMoreInfo_Click;
			this.llSMTPServerRequest.Click += this.llSMTPServerRequest_Click;
			this.llRemoveDBConnections.LinkClicked += this.llRemoveDBConnections_LinkClicked;
			this.gridEmailService.KeyDown += this.gridEmailService_KeyDown;
			this.gridEmailService.EditClick += this.gridEmailService_EditClick;
			this.gridEmailService.AddClick += this.gridEmailService_AddClick;
			this.gridEmailService.DeleteClick += this.gridEmailService_DeleteClick;
			this.gridEmailService.SelectionChanged += this.gridEmailService_SelectionChanged;
			this.btnTestSettings.Click += this.btnTestSettings_Click;
			this.btnCopyEmailSettings.Click += this.btnCopyEmailSettings_Click;
			// Every bound control edit passes through EmailSetupDialogNew_CommitControlData, which
			// can cancel it.
			this.CommitControlData += this.EmailSetupDialogNew_CommitControlData;
			this.context = SynchronizationContext.Current;
			this.lblExport.Click += this.lblExport_Click;
			this.lblImport.Click += this.lblImport_Click;
		}

		/// <summary>
		/// Adds a monitored connection, but only for the database the application is currently
		/// logged into; every row key comes from ApplicationDatabaseSettings.DbInfo. A non-null
		/// emailDbSettingsToCopy prefills the edit form, which is how the Copy button works. The
		/// guards run in order, and any one of them ends the call without changing anything.
		/// </summary>
		private void AddEmailServiceRow(MelveTor.Tools.Email.EmailDatabaseSettings emailDbSettingsToCopy = null)
		{
			if (this.tbEmailServiceServer.Text.IsNullOrEmpty())
			{
				BalloonTip.Show(this.tbEmailServiceServer, "Error", "You must first set an email service server.");
				return;
			}
			if (this._emailSettings == null)
			{
				BMessageBox.Show("Unable to load the email service settings from the current email server.");
				return;
			}
			// A server name containing "local" in any letter case, such as "(local)" or
			// "localhost", would point the service at its own machine. The user must answer Yes to
			// go on.
			if (ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName.ContainsCaseInsensitive("local") && BMessageBox.ShowYesNoQuestion("You appear to be connected to a local database server. Unless the email service is running locally, you should re-log into the application using the machine name rather than (local) or localhost.  Do you wish to continue?") != DialogResult.Yes)
			{
				return;
			}
			// A known build date older than the fixed cutoff blocks adding. This cutoff is later
			// than the one OnSaveClick uses.
			if (this.emailServiceBuildDate != null && this.emailServiceBuildDate.Value < new DateTime(2018, 6, 11, 0, 0, 0))
			{
				BMessageBox.Show("A new version of BRALANOR Email Service is required to monitor new databases.  Please contact BRALANOR IT Support at (555) 010-0199 or support@helpdesk.example for assistance with updating your email service.", "BRALANOR Email Service");
				return;
			}
			// The lookup tries the exact key first, then scans for a key that differs only in
			// letter case, so a connection stored with different capitalisation still counts as
			// already monitored.
			string connectionKey = MelveTor.Tools.Email.EmailServerSettings.GetConnectionKey(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);
			bool alreadyMonitored = false;
			if (this._emailSettings.DictEmailDatabaseSettings != null && this._emailSettings.DictEmailDatabaseSettings.ContainsKey(connectionKey))
			{
				alreadyMonitored = true;
			}
			else if (this._emailSettings.DictEmailDatabaseSettings != null)
			{
				foreach (string key in this._emailSettings.DictEmailDatabaseSettings.Keys)
				{
					if (key.ToLower() == connectionKey.ToLower())
					{
						alreadyMonitored = true;
						break;
					}
				}
			}
			if (alreadyMonitored)
			{
				BMessageBox.Show("This application, database, and database server are already being monitored.  Please modify or delete the existing connection.  Only one connection per application, database, and database server can exist.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// The changed flag is set before the edit form opens, so it stays true even if the
			// user cancels that form.
			if (this.ObjectEditMode != ObjectEditMode.Edit)
			{
				this.ObjectEditMode = ObjectEditMode.Edit;
			}
			this.emailServerSettingsChanged = true;
			// The edit form receives _emailSettings itself. Only when it returns OK is the
			// connection appended to ConnectionsTable. EditItem has already rebuilt the grid once
			// before the connection existed, so the grid is rebuilt again here.
			bool edited = this.EditItem(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName, emailDbSettingsToCopy);
			if (edited)
			{
				SerializableDatabaseConnectionInformation connectionInfo = MelveTor.Tools.Email.EmailServerSettings.SerializableFromDBInfo(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);
				this._emailSettings.ConnectionsTable.Add(connectionInfo);
				this.UpdateEmailServiceDatabaseGrid();
			}
		}

		/// <summary>
		/// Returns false only when the worker reports a failure. An empty server name skips the
		/// worker and returns true, but the grid fields stay disabled because loaded is still
		/// false.
		/// </summary>
		private bool LoadEmailServerSettings(string emailServiceServer)
		{
			// _emailSettings is reset before any network call, so a failed or skipped load leaves
			// an empty settings object rather than the previous server's data.
			this._emailSettings = new MelveTor.Tools.Email.EmailServerSettings();
			bool loaded = false;
			try
			{
				if (!emailServiceServer.IsNullOrEmpty())
				{
					// The server name passed here is what LoadEmailServerSettings_DoWork reads
					// back from e.Argument.
					using (ProgressDialog progressDialog = new ProgressDialog("Loading Email Server Settings...", "Loading Email Server Settings", emailServiceServer))
					{
						progressDialog.DisplayCancelButton = false;
						progressDialog.Style = ProgressBarStyle.Marquee;
						// Keeps the marquee on screen for a minimum time even when the load
						// finishes almost at once.
						progressDialog.MinimumDisplayTime = 1000L;
						progressDialog.BackgroundWorker.DoWork += this.LoadEmailServerSettings_DoWork;
						progressDialog.ShowDialog();
						// ShowDialog returns after the worker has finished, so the fields it wrote
						// can be read here on the UI thread.
						ErrorCode errorCode = (ErrorCode)progressDialog.ProgressWorkerResult;
						if (!errorCode.Success)
						{
							loaded = false;
							MiscTools.DisplayError(errorCode, false, false);
							return false;
						}
						loaded = true;
					}
				}
			}
			finally
			{
				this.tbEmailServiceServer.Text = emailServiceServer;
				if (this.emailServiceBuildDate != null)
				{
					// Shows the build date as month/day/four-digit year; "<N/A>" means no date was
					// obtained.
					this.rtEmailServiceBuildDate.Text = this.emailServiceBuildDate.Value.ToString("MM/dd/yyyy");
				}
				else
				{
					this.rtEmailServiceBuildDate.Text = "<N/A>";
				}
				this.ToggleEmailSetupFieldsEnableDisable(loaded);
				this.UpdateEmailServiceDatabaseGrid();
			}
			return true;
		}

		/// <summary>
		/// Runs on the progress dialog's worker thread and writes _emailSettings and
		/// emailServiceBuildDate directly. Every outcome, including an exception, ends as an
		/// ErrorCode in e.Result, because the caller casts that result without a null check.
		/// </summary>
		private void LoadEmailServerSettings_DoWork(object sender, DoWorkEventArgs e)
		{
			string emailServer = e.Argument.ToType<string>();
			if (string.IsNullOrEmpty(emailServer))
			{
				e.Result = new ErrorCode(false, "No email server specified.");
				return;
			}
			try
			{
				if (BRALANOREmailServerClient.CanConnectToEmailService(emailServer))
				{
					BRALANOREmailServerClient emailServiceClient = BRALANOREmailServerClient.GetEmailServiceClient(emailServer);
					this._emailSettings = emailServiceClient.GetEmailServerSettings();
					// A null reply from the service is replaced with an empty settings object so
					// later code can use the dictionary and list.
					if (this._emailSettings == null)
					{
						this._emailSettings = new MelveTor.Tools.Email.EmailServerSettings();
					}
					this.emailServiceBuildDate = emailServiceClient.GetEmailServiceBuildDate();
				}
				else
				{
					e.Result = new ErrorCode(false, "Unable to connect to email service on the server '" + emailServer + ".");
					return;
				}
			}
			catch (Exception ex)
			{
				e.Result = ExceptionTools.GetErrorCode(ex, ApplicationGlobal.License);
				return;
			}
			e.Result = new ErrorCode(true);
		}

		/// <summary>
		/// Returns true without contacting anything when no service server is set or nothing has
		/// changed. Otherwise it sends the whole _emailSettings object in one call. Any failure
		/// shows a message and returns false.
		/// </summary>
		private bool SaveEmailServiceSettingsToServer()
		{
			if (this.tbEmailServiceServer.Text.IsNullOrEmpty() || !this.emailServerSettingsChanged)
			{
				return true;
			}
			try
			{
				if (BRALANOREmailServerClient.CanConnectToEmailService(this.tbEmailServiceServer.Text))
				{
					BRALANOREmailServerClient emailServiceClient = BRALANOREmailServerClient.GetEmailServiceClient(this.tbEmailServiceServer.Text);
					emailServiceClient.SetEmailServerSettings(this._emailSettings);
				}
				else
				{
					BMessageBox.ShowError("Unable to connect to email service server (" + this.tbEmailServiceServer.Text + ") to save email settings!");
					return false;
				}
			}
			catch (Exception ex)
			{
				BMessageBoxWithDetails.Show("An error was encountered while saving data", "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the grid from ConnectionsTable. The fourth column comes from the keyed
		/// dictionary; a connection with no entry shows the SMTP server of a new default settings
		/// object. With _emailSettings null, the grid is left empty.
		/// </summary>
		private void UpdateEmailServiceDatabaseGrid()
		{
			this.gridEmailService.Rows.Clear();
			if (this._emailSettings != null)
			{
				using (List<SerializableDatabaseConnectionInformation>.Enumerator enumerator = this._emailSettings.ConnectionsTable.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						SerializableDatabaseConnectionInformation cn = enumerator.Current;
						MelveTor.Tools.Email.EmailDatabaseSettings emailDatabaseSettingsObject = this.GetEmailDatabaseSettingsObject(cn.ApplicationType, cn.DatabaseName, cn.ServerName);
						this.gridEmailService.Rows.Add(new object[]
						{
							cn.ApplicationType,
							cn.DatabaseName,
							cn.ServerName,
							emailDatabaseSettingsObject.EmailSMTPServer
						});
					}
				}
			}
		}

		/// <summary>
		/// Never returns null. The key is matched exactly first and then case-insensitively. When
		/// nothing matches, a new EmailDatabaseSettings is returned without being stored in the
		/// dictionary, so changes made to it are not kept.
		/// </summary>
		private MelveTor.Tools.Email.EmailDatabaseSettings GetEmailDatabaseSettingsObject(ApplicationType appType, string databaseName, string databaseServer)
		{
			MelveTor.Tools.Email.EmailDatabaseSettings emailDatabaseSettings = null;
			string searchKey = MelveTor.Tools.Email.EmailServerSettings.GetConnectionKey(appType, databaseName, databaseServer);
			if (this._emailSettings.DictEmailDatabaseSettings.ContainsKey(searchKey))
			{
				emailDatabaseSettings = this._emailSettings.DictEmailDatabaseSettings[searchKey];
			}
			else
			{
				foreach (string text in this._emailSettings.DictEmailDatabaseSettings.Keys)
				{
					if (text.ToLower() == searchKey.ToLower())
					{
						emailDatabaseSettings = this._emailSettings.DictEmailDatabaseSettings[text];
						break;
					}
				}
			}
			if (emailDatabaseSettings == null)
			{
				emailDatabaseSettings = new MelveTor.Tools.Email.EmailDatabaseSettings();
			}
			return emailDatabaseSettings;
		}

		/// <summary>
		/// Reads the three key parts back from the grid cells by column name and opens the edit
		/// form for that connection.
		/// </summary>
		private void EditSelectedItem(int rowIndex)
		{
			if (this.gridEmailService.Rows.Count <= rowIndex)
			{
				return;
			}
			ApplicationType appType = this.gridEmailService.Rows[rowIndex].Cells["application"].Value.ToType<ApplicationType>();
			string databaseName = this.gridEmailService.Rows[rowIndex].Cells["database"].Value.ToType<string>();
			string databaseServer = this.gridEmailService.Rows[rowIndex].Cells["server"].Value.ToType<string>();
			this.EditItem(appType, databaseName, databaseServer, null);
		}

		/// <summary>
		/// Returns true only when the edit form closes with OK. Exceptions from the form are shown
		/// in a message box and reported as false.
		/// </summary>
		private bool EditItem(ApplicationType appType, string databaseName, string databaseServer, MelveTor.Tools.Email.EmailDatabaseSettings emailDatabaseSettingsToCopy = null)
		{
			bool result;
			try
			{
				EmailServiceSMTPAndDatabaseSettingFormArgs args = new EmailServiceSMTPAndDatabaseSettingFormArgs
				{
					ApplicationType = appType,
					DatabaseServer = databaseServer,
					DatabaseName = databaseName,
					EmailDatabaseSettingsToCopy = emailDatabaseSettingsToCopy
				};
				using (EmailServiceSMTPAndDatabaseSettingForm emailServiceSMTPAndDatabaseSettingForm = new EmailServiceSMTPAndDatabaseSettingForm(this._emailSettings, args))
				{
					if (emailServiceSMTPAndDatabaseSettingForm.ShowDialog() == DialogResult.OK)
					{
						if (this.ObjectEditMode != ObjectEditMode.Edit)
						{
							this.ObjectEditMode = ObjectEditMode.Edit;
						}
						this.emailServerSettingsChanged = true;
						this.UpdateEmailServiceDatabaseGrid();
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			catch (Exception ex)
			{
				BMessageBoxWithDetails.Show("An error was encountered", "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Only the remove-all link and the grid follow the load result. The server text box stays
		/// usable so the user can enter another server.
		/// </summary>
		private void ToggleEmailSetupFieldsEnableDisable(bool enable)
		{
			this.llRemoveDBConnections.Enabled = enable;
			this.gridEmailService.Enabled = enable;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
		}

		/// <summary>
		/// After the base cancel, the settings are reloaded from the service to discard in-memory
		/// grid edits. This happens only when the saved email type is the service.
		/// </summary>
		public override void OnObjectCanceled()
		{
			base.OnObjectCanceled();
			if (ApplicationGlobal.ApplicationDatabaseSettings.EmailSystemType == MelveTor.EmailSystemType.BRALANOREmailService)
			{
				this.LoadEmailServerSettings(ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer);
				this.UpdateEmailServiceDatabaseGrid();
			}
		}

		/// <summary>
		/// The property names passed to AddObjectLink must match the bound settings object's
		/// members.
		/// </summary>
		public override void SetupBinding()
		{
			base.SetupBinding();
			base.AddObjectLink(this.rbMapi, "EmailSystemType");
			base.AddObjectLink(this.tbSMTPServer, "EmailSMTPServer");
			base.AddObjectLink(this.tbSMTPFromAddress, "EmailSMTPFromAddress");
			base.AddObjectLink(this.tbSMTPFromName, "EmailSMTPFromName");
			base.AddObjectLink(this.rbDefaultCredentials, "EmailSMTPUseCustomCredentials");
			base.AddObjectLink(this.tbSMTPUserName, "EmailSMTPUserName");
			base.AddObjectLink(this.tbSMTPPassword, "EmailSMTPPassword");
			base.AddObjectLink(this.tbSMTPPort, "EmailSMTPPort");
			base.AddObjectLink(this.ckSMTPEnableSsl, "EmailSMTPEnableSsl");
			base.AddObjectLink(this.tbEmailServiceServer, "EmailServiceServer");
			// Sets the initial enabled state to match the radios, using the same rules
			// CommitControlData applies when they change.
			this.gpSMTPSettings.Enabled = this.rbSMTP.Checked;
			this.tbSMTPUserName.Enabled = this.rbSpecifyCredentials.Checked;
			this.tbSMTPPassword.Enabled = this.rbSpecifyCredentials.Checked;
			// Contacts the service only when it is the saved email type and a server is stored.
			// LoadEmailServerSettings already rebuilds the grid, so the next call rebuilds it a
			// second time.
			if (!ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer.IsNullOrEmpty() && ApplicationGlobal.ApplicationDatabaseSettings.EmailSystemType == MelveTor.EmailSystemType.BRALANOREmailService)
			{
				this.LoadEmailServerSettings(ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer);
				this.UpdateEmailServiceDatabaseGrid();
			}
		}

		/// <summary>
		/// Checks run in order: availability for the rbOutlook choice, then service server,
		/// monitoring and version for the service choice, then the SMTP server. The first failing
		/// check stops the save.
		/// </summary>
		public override bool OnSaveClick()
		{
			if (this.rbOutlook.Checked)
			{
				// Availability is probed with an empty message object. Any exception during the
				// probe counts as unavailable.
				bool outlookAvailable = false;
				try
				{
					BRALANOREmailMessage bsaemailMessage = new BRALANOREmailMessage(string.Empty, string.Empty, string.Empty, string.Empty);
					bsaemailMessage.SetAppDBSettings(ApplicationGlobal.ApplicationDatabaseSettings);
					bsaemailMessage.SetLicense(ApplicationGlobal.License);
					outlookAvailable = bsaemailMessage.OutlookIsAvailable();
				}
				catch
				{
					outlookAvailable = false;
				}
				if (!outlookAvailable)
				{
					BalloonTip.Show(this.rbOutlook, "Error", "Outlook is unavailable on this workstation");
					return false;
				}
			}
			if (this.rbEmailService.Checked)
			{
				if (this.tbEmailServiceServer.Text.IsNullOrEmpty())
				{
					BalloonTip.Show(this.tbEmailServiceServer, "Error", "You must first set an email service server.");
					return false;
				}
				string connectionKey = MelveTor.Tools.Email.EmailServerSettings.GetConnectionKey(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);
				bool monitored = false;
				// Uses the same exact-then-case-insensitive key search as AddEmailServiceRow. An
				// unmonitored database is allowed only after the user confirms.
				if (this._emailSettings.DictEmailDatabaseSettings != null && this._emailSettings.DictEmailDatabaseSettings.ContainsKey(connectionKey))
				{
					monitored = true;
				}
				else if (this._emailSettings.DictEmailDatabaseSettings != null)
				{
					foreach (string key in this._emailSettings.DictEmailDatabaseSettings.Keys)
					{
						if (key.ToLower() == connectionKey.ToLower())
						{
							monitored = true;
							break;
						}
					}
				}
				if (!monitored && BMessageBox.Show("This application, database, and database server are not set to be monitored by the email service.  No emails generated by this database will ever be sent out by the email service.\n\nAre you sure you wish to continue?", "Email Service Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
				{
					return false;
				}
				// A known build date older than this fixed cutoff blocks saving with the service
				// as the email type.
				if (this.emailServiceBuildDate != null && this.emailServiceBuildDate.Value < new DateTime(2012, 7, 19, 0, 0, 0))
				{
					BMessageBox.Show("Before you can use the email service as your primary email option you must update to the latest version of the email service.\n\nPlease contact BRALANOR tech support at support@helpdesk.example or call (555) 010-0199 and request the tech support department.", "Email Service Update Required", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			if (this.rbSMTP.Checked && string.IsNullOrEmpty(this.tbSMTPServer.Text))
			{
				BalloonTip.Show(this.tbSMTPServer, "Error", "You must first set an SMTP server");
				return false;
			}
			// The bound settings are saved by the base before the upload. If the upload then
			// fails, the method returns false even though the base save has already happened.
			bool saved = base.OnSaveClick();
			if (saved && !this.tbEmailServiceServer.Text.IsNullOrEmpty())
			{
				return this.SaveEmailServiceSettingsToServer();
			}
			return saved;
		}

		/// <summary>
		/// The button starts disabled in the designer; any grid selection change enables it.
		/// </summary>
		private void gridEmailService_SelectionChanged(object sender, EventArgs e)
		{
			this.btnCopyEmailSettings.Enabled = true;
		}

		/// <summary>
		/// Copies the selected row's email settings into a new row for the current database. All of
		/// AddEmailServiceRow's checks still apply, including the check for an existing row.
		/// </summary>
		private void btnCopyEmailSettings_Click(object sender, EventArgs e)
		{
			int selectedGridRowIndex = this.gridEmailService.SelectedGridRowIndex;
			if (selectedGridRowIndex < 0 || selectedGridRowIndex >= this.gridEmailService.Rows.Count)
			{
				return;
			}
			ApplicationType appType = this.gridEmailService.Rows[selectedGridRowIndex].Cells["application"].Value.ToType<ApplicationType>();
			string databaseName = this.gridEmailService.Rows[selectedGridRowIndex].Cells["database"].Value.ToType<string>();
			string databaseServer = this.gridEmailService.Rows[selectedGridRowIndex].Cells["server"].Value.ToType<string>();
			MelveTor.Tools.Email.EmailDatabaseSettings emailDatabaseSettingsObject = this.GetEmailDatabaseSettingsObject(appType, databaseName, databaseServer);
			this.AddEmailServiceRow(emailDatabaseSettingsObject);
		}

		/// <summary>
		/// Clears both the dictionary and ConnectionsTable after confirmation. Like every grid
		/// change, this is only uploaded when the dialog is saved.
		/// </summary>
		private void llRemoveDBConnections_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (this.tbEmailServiceServer.Text.IsNullOrEmpty())
			{
				BalloonTip.Show(this.tbEmailServiceServer, "Error", "You must first set an email service server.");
				return;
			}
			if (this._emailSettings == null)
			{
				BMessageBox.Show("A valid email service is not loaded", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (BMessageBox.Show("Stop monitoring ALL database connections listed?", "Clear All Database Monitor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			this._emailSettings.DictEmailDatabaseSettings.Clear();
			this._emailSettings.ConnectionsTable.Clear();
			if (this.ObjectEditMode != ObjectEditMode.Edit)
			{
				this.ObjectEditMode = ObjectEditMode.Edit;
			}
			this.emailServerSettingsChanged = true;
			this.UpdateEmailServiceDatabaseGrid();
		}

		/// <summary>
		/// Setting e.Cancel stops the grid from deleting the row itself. The connection is removed
		/// from _emailSettings instead, and the grid is then rebuilt from it.
		/// </summary>
		private void gridEmailService_DeleteClick(object sender, DataRow row, int gridRowIndex, CancelEventArgs e)
		{
			e.Cancel = true;
			if (gridRowIndex < 0 || gridRowIndex >= this.gridEmailService.Rows.Count)
			{
				return;
			}
			ApplicationType applicationType = this.gridEmailService.Rows[gridRowIndex].Cells["application"].Value.ToType<ApplicationType>();
			string databaseName = this.gridEmailService.Rows[gridRowIndex].Cells["database"].Value.ToType<string>();
			string databaseServer = this.gridEmailService.Rows[gridRowIndex].Cells["server"].Value.ToType<string>();
			MelveTor.Tools.Email.EmailDatabaseSettings emailDatabaseSettingsObject = this.GetEmailDatabaseSettingsObject(applicationType, databaseName, databaseServer);
			string message = string.Format("Stop monitoring database connection? \n\nApplication: {0} \nDatabase: {1} \nDatabase Server: {2} \nSMTP Server: {3}", new object[]
			{
				applicationType.ToString(),
				databaseName,
				databaseServer,
				emailDatabaseSettingsObject.EmailSMTPServer
			});
			if (BMessageBox.Show(message, "Stop Monitor Database", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			// Matches are collected first and removed afterwards, because removing from
			// ConnectionsTable while enumerating it would throw. Application type must match
			// exactly; database and server names are compared case-insensitively.
			List<SerializableDatabaseConnectionInformation> list = new List<SerializableDatabaseConnectionInformation>();
			foreach (SerializableDatabaseConnectionInformation serializableDatabaseConnectionInformation in this._emailSettings.ConnectionsTable)
			{
				if (serializableDatabaseConnectionInformation.ApplicationType == applicationType && serializableDatabaseConnectionInformation.DatabaseName.ToLower().Equals(databaseName.ToLower()) && serializableDatabaseConnectionInformation.ServerName.ToLower().Equals(databaseServer.ToLower()))
				{
					list.Add(serializableDatabaseConnectionInformation);
				}
			}
			for (int i = 0; i < list.Count; i++)
			{
				DatabaseConnectionInformation dbInfo = MelveTor.Tools.Email.EmailServerSettings.DBInfoFromSerializable(list[i]);
				string connectionKey = MelveTor.Tools.Email.EmailServerSettings.GetConnectionKey(dbInfo);
				this._emailSettings.ConnectionsTable.Remove(list[i]);
				if (this._emailSettings.DictEmailDatabaseSettings.ContainsKey(connectionKey))
				{
					this._emailSettings.DictEmailDatabaseSettings.Remove(connectionKey);
				}
				else
				{
					// The break after Remove is required, because continuing to enumerate a
					// dictionary after changing it throws.
					foreach (string key in this._emailSettings.DictEmailDatabaseSettings.Keys)
					{
						if (key.ToLower() == connectionKey.ToLower())
						{
							this._emailSettings.DictEmailDatabaseSettings.Remove(key);
							break;
						}
					}
				}
			}
			if (this.ObjectEditMode != ObjectEditMode.Edit)
			{
				this.ObjectEditMode = ObjectEditMode.Edit;
			}
			this.emailServerSettingsChanged = true;
			this.UpdateEmailServiceDatabaseGrid();
		}

		private void gridEmailService_AddClick(object sender, CancelEventArgs e)
		{
			this.AddEmailServiceRow(null);
		}

		private void gridEmailService_EditClick(object sender, DataRow row, int gridRowIndex)
		{
			this.EditSelectedItem(gridRowIndex);
		}

		/// <summary>
		/// Enter opens the edit form only when exactly one cell is selected.
		/// </summary>
		private void gridEmailService_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
			{
				return;
			}
			if (this.gridEmailService.SelectedCells.Count == 1)
			{
				this.EditSelectedItem(this.gridEmailService.SelectedCells[0].RowIndex);
			}
		}

		/// <summary>
		/// For the service server box, a failed load cancels the commit and reloads the previous
		/// server, so _emailSettings and the text box go back to their earlier state. Radio changes
		/// update which groups are enabled. Selecting the service radio loads its settings, and if
		/// that fails the server box is cleared and the commit is cancelled.
		/// </summary>
		private void EmailSetupDialogNew_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			if (control.Equals(this.tbEmailServiceServer))
			{
				if (!this.LoadEmailServerSettings(this.tbEmailServiceServer.Text))
				{
					e.Cancel = true;
					this.LoadEmailServerSettings(previousValue.ToType<string>());
					return;
				}
				this.emailServerSettingsChanged = true;
				return;
			}
			else
			{
				if (control == this.rbSMTP || control == this.rbMapi || control == this.rbOutlook || control == this.rbEmailService)
				{
					this.gpSMTPSettings.Enabled = this.rbSMTP.Checked;
					this.gpEmailService.Enabled = this.rbEmailService.Checked;
					if (control == this.rbEmailService && this.rbEmailService.Checked && !this.LoadEmailServerSettings(this.tbEmailServiceServer.Text))
					{
						this.tbEmailServiceServer.Text = string.Empty;
						BalloonTip.Show(this.tbEmailServiceServer, "Invalid service server", "Please make sure to fill in a valid server name.");
						e.Cancel = true;
						return;
					}
				}
				else if (control == this.rbSpecifyCredentials || control == this.rbDefaultCredentials)
				{
					this.tbSMTPUserName.Enabled = this.rbSpecifyCredentials.Checked;
					this.tbSMTPPassword.Enabled = this.rbSpecifyCredentials.Checked;
				}
				return;
			}
		}

		/// <summary>
		/// Validates the selected type's server, asks for a recipient, and sends through a progress
		/// dialog. The From address travels beside the args because BackgroundWorker_DoWork sets it
		/// on the message separately.
		/// </summary>
		private void btnTestSettings_Click(object sender, EventArgs e)
		{
			if (this.rbSMTP.Checked && string.IsNullOrEmpty(this.tbSMTPServer.Text))
			{
				BalloonTip.Show(this.tbSMTPServer, "Error", "You must first set an SMTP server");
				return;
			}
			if (this.rbEmailService.Checked && this.tbEmailServiceServer.Text.IsNullOrEmpty())
			{
				BalloonTip.Show(this.tbEmailServiceServer, "Error", "You must first set an email service server.");
				return;
			}
			string toAddress = string.Empty;
			using (GetValue getValue = new GetValue("Recipient Email Address:", typeof(string)))
			{
				DialogResult dialogResult = getValue.ShowDialog();
				if (dialogResult != DialogResult.OK)
				{
					return;
				}
				// An empty recipient ends the test silently, the same as cancelling the prompt.
				if (StringTools.IsEmpty(getValue.Value))
				{
					return;
				}
				toAddress = getValue.Value.ToType<string>();
			}
			BRALANOREmailArgs bsaemailArgs = this.BuildTestEmailArgs(toAddress);
			object[] argument = new object[]
			{
				bsaemailArgs,
				this.tbSMTPFromAddress.Text
			};
			using (ProgressDialog progressDialog = new ProgressDialog("Sending Test Email...", "Send Test Email", argument))
			{
				progressDialog.BackgroundWorker.DoWork += this.BackgroundWorker_DoWork;
				progressDialog.ShowDialog();
				ErrorCode errorCode = (ErrorCode)progressDialog.ProgressWorkerResult;
				if (errorCode.Success)
				{
					BMessageBox.Show("Test Email Successfully Sent.", "Send Test Email", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MiscTools.DisplayError(errorCode, true, false);
				}
			}
		}

		/// <summary>
		/// Builds the test message from the current, possibly unsaved, control values rather than
		/// the saved settings. For example, with SMTP chosen and server host1, the body ends with
		/// "Outgoing Server Type:  SMTP (Server: host1)", with two spaces because each appended
		/// part starts with one.
		/// </summary>
		private BRALANOREmailArgs BuildTestEmailArgs(string toAddress)
		{
			string body = "This is a test email sent out by " + ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType) + ".";
			body += "\n\nOutgoing Server Type: ";
			if (this.rbMapi.Checked)
			{
				body += " MAPI";
			}
			else if (this.rbOutlook.Checked)
			{
				body += " Outlook";
			}
			else if (this.rbEmailService.Checked)
			{
				body += " BRALANOR Email Service";
			}
			else
			{
				body += " SMTP";
				body = body + " (Server: " + this.tbSMTPServer.Text + ")";
			}
			string subject = "BRALANOR Email Test";
			MelveTor.Tools.Email.EmailDatabaseSettings emailDatabaseSettings = new MelveTor.Tools.Email.EmailDatabaseSettings();
			emailDatabaseSettings.EmailServiceServer = this.tbEmailServiceServer.Text;
			emailDatabaseSettings.EmailSMTPUseCustomCredentials = this.rbSpecifyCredentials.Checked;
			emailDatabaseSettings.EmailSMTPServer = this.tbSMTPServer.Text;
			emailDatabaseSettings.EmailSMTPUserName = this.tbSMTPUserName.Text;
			emailDatabaseSettings.EmailSMTPPassword = this.tbSMTPPassword.Text;
			// The number box value is converted to int for the port.
			emailDatabaseSettings.EmailSMTPPort = this.tbSMTPPort.Value.ToType<int>();
			emailDatabaseSettings.EmailSMTPFromName = this.tbSMTPFromName.Text;
			emailDatabaseSettings.EmailSMTPEnableSsl = this.ckSMTPEnableSsl.Checked;
			BRALANOREmailArgs bsaemailArgs = new BRALANOREmailArgs(subject, body, toAddress, emailDatabaseSettings);
			bsaemailArgs.License = ApplicationGlobal.License;
			bsaemailArgs.Context = this.context;
			return bsaemailArgs;
		}

		/// <summary>
		/// Reads the radio buttons from the worker thread to pick the send path. Any type other
		/// than MAPI, rbOutlook or the service falls through to SMTP. Exceptions are turned into a
		/// failed ErrorCode so the caller's cast always succeeds.
		/// </summary>
		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			ErrorCode errorCode = new ErrorCode(true);
			object[] array = (object[])e.Argument;
			BRALANOREmailArgs bsaemailArgs = (BRALANOREmailArgs)array[0];
			string fromAddress = (string)array[1];
			if (this.rbOutlook.Checked)
			{
				// For the rbOutlook path the form's email settings are cleared from the args
				// before the message is built.
				bsaemailArgs.EmailSettings = null;
			}
			BRALANOREmailMessage bsaemailMessage = new BRALANOREmailMessage(bsaemailArgs);
			bsaemailMessage.FromAddress = fromAddress;
			bsaemailMessage.SetAppDBSettings(ApplicationGlobal.ApplicationDatabaseSettings);
			try
			{
				if (this.rbMapi.Checked)
				{
					errorCode = bsaemailMessage.SendEmailThroughMAPI(IntPtr.Zero, true);
				}
				else if (this.rbOutlook.Checked)
				{
					errorCode = bsaemailMessage.SendEmailThroughOutlook(true);
				}
				else if (this.rbEmailService.Checked)
				{
					errorCode = bsaemailMessage.SendEmailThroughEmailService();
				}
				else
				{
					errorCode = bsaemailMessage.SendEmailThroughSMTP();
				}
			}
			catch (Exception ex)
			{
				errorCode = new ErrorCode(false, "Sending test email message failed with the following error: " + ExceptionTools.GetExceptionDetailsString(ex, ApplicationGlobal.License));
			}
			e.Result = errorCode;
		}

		private void llSMTPMoreInfo_Click(object sender, EventArgs e)
		{
			string moreInfo = "SMTP protocol sends e-mail messages by using a specified mail server.  Using SMTP to send emails from the System requires a mail server to send/route its messages.  This protocol is ideal for computers on a network lacking a MAPI client configured with a mail server address, user id, and password.\n\nNOTE:  Your mail server may not allow external e-mails to be sent using SMTP since there is no authentication or profile used when sending e-mails.  One possible solution to this would be to setup an internal e-mail account for each external account you would like to send external messages to, and from there using that e-mail account's authentication capabilities, forward the message out to where ever it needs to go.";
			BMessageBoxWithDetails.Show("SMTP Help", string.Empty, moreInfo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void llOutlookMoreInfo_Click(object sender, EventArgs e)
		{
			string moreInfo = "Selecting Microsoft Outlook as your email system will force the system to send emails through this machine's installation of Microsoft Outlook using the current user's email account.";
			BMessageBoxWithDetails.Show("Outlook Help", string.Empty, moreInfo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void llMAPIMoreInfo_Click(object sender, EventArgs e)
		{
			string moreInfo = "MAPI based e-mail uses functions originally designed by Microsoft.  Using MAPI to send e-mails requires a default mail client to be setup on the computer sending the e-mail(s).  This username/mail client is used for authentication on the default mail server.  \n\nExamples of MAPI supported e-mail clients include Microsoft Outlook, Eudora, and various other MAPI service providers.";
			BMessageBoxWithDetails.Show("MAPI Help", string.Empty, moreInfo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Opens a separate request form modally; nothing on this dialog changes afterwards.
		/// </summary>
		private void llSMTPServerRequest_Click(object sender, EventArgs e)
		{
			using (SendSmtpServiceRequestForm sendSmtpServiceRequestForm = new SendSmtpServiceRequestForm())
			{
				sendSmtpServiceRequestForm.ShowDialog();
			}
		}

		/// <summary>
		/// Reads a file written by lblExport_Click. Every imported connection is pointed at a
		/// database server the user enters, and is keyed again with that name. Cancelling the
		/// server prompt returns before anything is cleared. Rows that differ only by server
		/// collapse into one dictionary entry, where the last row wins, but each row still adds its
		/// own ConnectionsTable entry.
		/// </summary>
		private void lblImport_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.InitialDirectory = MiscTools.GetAllUsersDataPath();
				openFileDialog.DefaultExt = "dat";
				openFileDialog.Filter = "DAT File (*.dat)|*.dat";
				openFileDialog.CheckFileExists = true;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					try
					{
						EmailSetupDialogNew.SerializableEmailServiceSettings serializableEmailServiceSettings;
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
						// The binder is given exactly the types this file format holds: the
						// wrapper class, DataTable and Version.
						binaryFormatter.Binder = new ExpectedTypesBinder(typeof(EmailSetupDialogNew.SerializableEmailServiceSettings), typeof(DataTable), typeof(Version));
						using (FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open))
						{
							serializableEmailServiceSettings = (EmailSetupDialogNew.SerializableEmailServiceSettings)binaryFormatter.Deserialize(fileStream);
						}
						if (serializableEmailServiceSettings != null)
						{
							using (GetValue getValue = new GetValue("Please enter the new Database Server:", typeof(string)))
							{
								((BTextBox)getValue.ValueControl).IgnoreForceCaps = true;
								if (getValue.ShowDialog() != DialogResult.OK)
								{
									return;
								}
								string newServer = (string)getValue.Value;
								// Existing monitored connections are replaced, not merged.
								this._emailSettings.DictEmailDatabaseSettings.Clear();
								this._emailSettings.ConnectionsTable.Clear();
								foreach (object obj in serializableEmailServiceSettings.SettingsTable.Rows)
								{
									DataRow dataRow = (DataRow)obj;
									SerializableDatabaseConnectionInformation connectionInfo = (SerializableDatabaseConnectionInformation)dataRow["dbConnectionInfo"];
									MelveTor.Tools.Email.EmailDatabaseSettings ds = (MelveTor.Tools.Email.EmailDatabaseSettings)dataRow["emailDBSettings"];
									connectionInfo.ServerName = newServer;
									string connectionKey = MelveTor.Tools.Email.EmailServerSettings.GetConnectionKey(connectionInfo.ApplicationType, connectionInfo.DatabaseName, connectionInfo.ServerName);
									this._emailSettings.DictEmailDatabaseSettings[connectionKey] = ds;
									this._emailSettings.ConnectionsTable.Add(connectionInfo);
								}
							}
							if (this.ObjectEditMode != ObjectEditMode.Edit)
							{
								this.ObjectEditMode = ObjectEditMode.Edit;
							}
							this.emailServerSettingsChanged = true;
							this.UpdateEmailServiceDatabaseGrid();
							BMessageBox.Show("Settings successfully imported!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					catch (Exception ex)
					{
						BMessageBoxWithDetails.ShowError("Could not load email settings.", ex);
					}
				}
			}
		}

		/// <summary>
		/// Writes one row per ConnectionsTable entry together with its settings, using a default
		/// settings object where none is stored. FileMode.Create overwrites an existing file, and
		/// the partial file is deleted if serialization throws.
		/// </summary>
		private void lblExport_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.DefaultExt = "dat";
				saveFileDialog.InitialDirectory = MiscTools.GetAllUsersDataPath();
				saveFileDialog.FileName = "EmailSettings.dat";
				saveFileDialog.Filter = "DAT File (*.dat)|*.dat";
				saveFileDialog.AddExtension = true;
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					EmailSetupDialogNew.SerializableEmailServiceSettings serializableEmailServiceSettings = new EmailSetupDialogNew.SerializableEmailServiceSettings();
					using (List<SerializableDatabaseConnectionInformation>.Enumerator enumerator = this._emailSettings.ConnectionsTable.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							SerializableDatabaseConnectionInformation cn = enumerator.Current;
							MelveTor.Tools.Email.EmailDatabaseSettings emailDatabaseSettingsObject = this.GetEmailDatabaseSettingsObject(cn.ApplicationType, cn.DatabaseName, cn.ServerName);
							serializableEmailServiceSettings.SettingsTable.Rows.Add(new object[]
							{
								cn,
								emailDatabaseSettingsObject
							});
						}
					}
					try
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
						using (FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
						{
							binaryFormatter.Serialize(fileStream, serializableEmailServiceSettings);
						}
						BMessageBox.Show("Settings successfully saved!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					catch (Exception ex)
					{
						BMessageBoxWithDetails.ShowError("Could not save email settings.", ex);
						File.Delete(saveFileDialog.FileName);
					}
				}
			}
		}

		/// <summary>
		/// Releases the designer's components container before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The string Values given to the radio buttons here are replaced by the
		/// enum and boolean Values set in InitializeSettings, which runs afterward.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.llSMTPServerRequest = new BLinkLabel();
			this.lbOutgoingEmailServerType = new BLabel();
			this.btnTestSettings = new BButton();
			this.llMAPIMoreInfo = new BLinkLabel();
			this.llOutlookMoreInfo = new BLinkLabel();
			this.rbMapi = new BRadioButton();
			this.llSMTPMoreInfo = new BLinkLabel();
			this.gpSMTPSettings = new GroupPanel();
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
			this.rbSMTP = new BRadioButton();
			this.rbOutlook = new BRadioButton();
			this.groupPanel1 = new GroupPanel();
			this.lbTestEmailNote = new BLabel();
			this.gpEmailService = new GroupPanel();
			this.lblExport = new BLinkLabel();
			this.lblImport = new BLinkLabel();
			this.btnCopyEmailSettings = new BButton();
			this.bLabel2 = new BLabel();
			this.tbEmailServiceServer = new BTextBox();
			this.rtEmailServiceBuildDate = new BReadOnlyField();
			this.bLabel1 = new BLabel();
			this.llRemoveDBConnections = new BLinkLabel();
			this.lbEmailServer = new BLabel();
			this.gridEmailService = new BDataGridWithButtons();
			this.application = new DataGridViewBTextBoxColumn();
			this.database = new DataGridViewBTextBoxColumn();
			this.server = new DataGridViewBTextBoxColumn();
			this.smtpServer = new DataGridViewBTextBoxColumn();
			this.rbEmailService = new BRadioButton();

			this.gpSMTPSettings.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			this.gpEmailService.SuspendLayout();
			((ISupportInitialize)this.gridEmailService).BeginInit();
			base.SuspendLayout();
			this.panelSaveCancel.Location = new Point(0, 510);
			this.panelSaveCancel.Size = new Size(784, 49);
			this.llHelpVideo.LinkColor = Color.Green;
			this.llHelpVideo.Location = new Point(104, -4);
			this.llSMTPServerRequest.ActiveLinkColor = Color.DodgerBlue;
			this.llSMTPServerRequest.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.llSMTPServerRequest.AutoSize = true;
			this.llSMTPServerRequest.BackColor = Color.LightGray;
			this.llSMTPServerRequest.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.llSMTPServerRequest.LinkBehavior = LinkBehavior.HoverUnderline;
			this.llSMTPServerRequest.LinkColor = Color.Green;
			this.llSMTPServerRequest.Location = new Point(566, 89);
			this.llSMTPServerRequest.Name = "llSMTPServerRequest";
			this.llSMTPServerRequest.Size = new Size(185, 13);
			this.llSMTPServerRequest.TabIndex = 12;
			this.llSMTPServerRequest.TabStop = true;
			this.llSMTPServerRequest.Text = "Don't have an available email server?";
			this.lbOutgoingEmailServerType.AutoSize = true;
			this.lbOutgoingEmailServerType.BackColor = Color.LightGray;
			this.lbOutgoingEmailServerType.FlatStyle = FlatStyle.System;
			this.lbOutgoingEmailServerType.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbOutgoingEmailServerType.ForeColor = SystemColors.ControlText;
			this.lbOutgoingEmailServerType.Location = new Point(10, 24);
			this.lbOutgoingEmailServerType.Name = "lbOutgoingEmailServerType";
			this.lbOutgoingEmailServerType.Size = new Size(144, 13);
			this.lbOutgoingEmailServerType.TabIndex = 0;
			this.lbOutgoingEmailServerType.Text = "Outgoing Email Server Type:";
			this.btnTestSettings.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnTestSettings.BackColor = Color.WhiteSmoke;
			this.btnTestSettings.BackColorOverride = Color.WhiteSmoke;
			this.btnTestSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnTestSettings.ForeColor = Color.Black;
			this.btnTestSettings.ForeColorOverride = SystemColors.ControlText;
			this.btnTestSettings.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnTestSettings.Location = new Point(490, 24);
			this.btnTestSettings.Name = "btnTestSettings";
			this.btnTestSettings.ReadOnly = false;
			this.btnTestSettings.Size = new Size(260, 23);
			this.btnTestSettings.TabIndex = 11;
			this.btnTestSettings.Text = "Send Test Email Through Selected Server Type...";
			this.btnTestSettings.UseVisualStyleBackColor = false;
			this.llMAPIMoreInfo.ActiveLinkColor = Color.DodgerBlue;
			this.llMAPIMoreInfo.AutoSize = true;
			this.llMAPIMoreInfo.BackColor = Color.LightGray;
			this.llMAPIMoreInfo.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.llMAPIMoreInfo.LinkBehavior = LinkBehavior.HoverUnderline;
			this.llMAPIMoreInfo.LinkColor = Color.Green;
			this.llMAPIMoreInfo.Location = new Point(99, 68);
			this.llMAPIMoreInfo.Name = "llMAPIMoreInfo";
			this.llMAPIMoreInfo.Size = new Size(66, 13);
			this.llMAPIMoreInfo.TabIndex = 5;
			this.llMAPIMoreInfo.TabStop = true;
			this.llMAPIMoreInfo.Text = "More Info...";
			this.llOutlookMoreInfo.ActiveLinkColor = Color.DodgerBlue;
			this.llOutlookMoreInfo.AutoSize = true;
			this.llOutlookMoreInfo.BackColor = Color.LightGray;
			this.llOutlookMoreInfo.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.llOutlookMoreInfo.LinkBehavior = LinkBehavior.HoverUnderline;
			this.llOutlookMoreInfo.LinkColor = Color.Green;
			this.llOutlookMoreInfo.Location = new Point(157, 45);
			this.llOutlookMoreInfo.Name = "llOutlookMoreInfo";
			this.llOutlookMoreInfo.Size = new Size(66, 13);
			this.llOutlookMoreInfo.TabIndex = 2;
			this.llOutlookMoreInfo.TabStop = true;
			this.llOutlookMoreInfo.Text = "More Info...";
			this.rbMapi.AutoSize = true;
			this.rbMapi.BackColor = Color.Transparent;
			this.rbMapi.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rbMapi.ForeColor = Color.MediumBlue;
			this.rbMapi.Location = new Point(21, 66);
			this.rbMapi.Name = "rbMapi";
			this.rbMapi.ReadOnly = false;
			this.rbMapi.SelectedValue = null;
			this.rbMapi.Size = new Size(71, 17);
			this.rbMapi.TabIndex = 4;
			this.rbMapi.TabStop = true;
			this.rbMapi.Text = "Use MAPI";
			this.rbMapi.UseVisualStyleBackColor = false;
			this.rbMapi.Value = "Use MAPI";
			this.llSMTPMoreInfo.ActiveLinkColor = Color.DodgerBlue;
			this.llSMTPMoreInfo.AutoSize = true;
			this.llSMTPMoreInfo.BackColor = Color.LightGray;
			this.llSMTPMoreInfo.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.llSMTPMoreInfo.LinkBehavior = LinkBehavior.HoverUnderline;
			this.llSMTPMoreInfo.LinkColor = Color.Green;
			this.llSMTPMoreInfo.Location = new Point(100, 91);
			this.llSMTPMoreInfo.Name = "llSMTPMoreInfo";
			this.llSMTPMoreInfo.Size = new Size(66, 13);
			this.llSMTPMoreInfo.TabIndex = 7;
			this.llSMTPMoreInfo.TabStop = true;
			this.llSMTPMoreInfo.Text = "More Info...";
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
			this.gpSMTPSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.gpSMTPSettings.HeaderFont = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.gpSMTPSettings.HeaderText = "SMTP Settings";
			this.gpSMTPSettings.Location = new Point(36, 112);
			this.gpSMTPSettings.Name = "gpSMTPSettings";
			this.gpSMTPSettings.Size = new Size(721, 136);
			this.gpSMTPSettings.TabIndex = 8;
			this.tbSMTPPort.BackColor = SystemColors.Window;
			this.tbSMTPPort.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbSMTPPort.ForeColor = Color.Blue;
			this.tbSMTPPort.Location = new Point(394, 23);
			this.tbSMTPPort.Minimum = 1.0;
			this.tbSMTPPort.Name = "tbSMTPPort";
			this.tbSMTPPort.Size = new Size(54, 21);
			this.tbSMTPPort.TabIndex = 3;
			this.tbSMTPPort.Text = "0";
			this.tbSMTPPort.TextAlign = HorizontalAlignment.Right;
			this.tbSMTPPort.Value = 0.0;
			this.bLabel4.AssociatedControl = this.tbSMTPFromAddress;
			this.bLabel4.AutoSize = true;
			this.bLabel4.BackColor = Color.LightGray;
			this.bLabel4.FlatStyle = FlatStyle.System;
			this.bLabel4.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bLabel4.ForeColor = SystemColors.ControlText;
			this.bLabel4.Location = new Point(357, 26);
			this.bLabel4.Name = "bLabel4";
			this.bLabel4.Size = new Size(31, 13);
			this.bLabel4.TabIndex = 2;
			this.bLabel4.Text = "Port:";
			this.tbSMTPFromAddress.AssociatedLabel = this.bLabel4;
			this.tbSMTPFromAddress.BackColor = SystemColors.Window;
			this.tbSMTPFromAddress.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbSMTPFromAddress.ForeColor = Color.Maroon;
			this.tbSMTPFromAddress.IgnoreForceCaps = true;
			this.tbSMTPFromAddress.Location = new Point(416, 50);
			this.tbSMTPFromAddress.Name = "tbSMTPFromAddress";
			this.tbSMTPFromAddress.ScrollBars = ScrollBars.Vertical;
			this.tbSMTPFromAddress.Size = new Size(274, 21);
			this.tbSMTPFromAddress.TabIndex = 7;
			this.lbFromAddress.AssociatedControl = this.tbSMTPFromAddress;
			this.lbFromAddress.AutoSize = true;
			this.lbFromAddress.BackColor = Color.LightGray;
			this.lbFromAddress.FlatStyle = FlatStyle.System;
			this.lbFromAddress.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbFromAddress.ForeColor = SystemColors.ControlText;
			this.lbFromAddress.Location = new Point(333, 53);
			this.lbFromAddress.Name = "lbFromAddress";
			this.lbFromAddress.Size = new Size(77, 13);
			this.lbFromAddress.TabIndex = 6;
			this.lbFromAddress.Text = "From Address:";
			this.tbSMTPPassword.AssociatedLabel = this.lbSMTPPassword;
			this.tbSMTPPassword.BackColor = SystemColors.Window;
			this.tbSMTPPassword.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbSMTPPassword.ForeColor = Color.Maroon;
			this.tbSMTPPassword.IgnoreForceCaps = true;
			this.tbSMTPPassword.Location = new Point(425, 100);
			this.tbSMTPPassword.Name = "tbSMTPPassword";
			this.tbSMTPPassword.PasswordChar = '*';
			this.tbSMTPPassword.ScrollBars = ScrollBars.Vertical;
			this.tbSMTPPassword.Size = new Size(129, 21);
			this.tbSMTPPassword.TabIndex = 14;
			this.tbSMTPPassword.UseSystemPasswordChar = true;
			this.lbSMTPPassword.AssociatedControl = this.tbSMTPPassword;
			this.lbSMTPPassword.AutoSize = true;
			this.lbSMTPPassword.BackColor = Color.LightGray;
			this.lbSMTPPassword.FlatStyle = FlatStyle.System;
			this.lbSMTPPassword.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbSMTPPassword.ForeColor = SystemColors.ControlText;
			this.lbSMTPPassword.Location = new Point(362, 103);
			this.lbSMTPPassword.Name = "lbSMTPPassword";
			this.lbSMTPPassword.Size = new Size(57, 13);
			this.lbSMTPPassword.TabIndex = 13;
			this.lbSMTPPassword.Text = "Password:";
			this.tbSMTPUserName.AssociatedLabel = this.lbSMTPUserName;
			this.tbSMTPUserName.BackColor = SystemColors.Window;
			this.tbSMTPUserName.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbSMTPUserName.ForeColor = Color.Maroon;
			this.tbSMTPUserName.IgnoreForceCaps = true;
			this.tbSMTPUserName.Location = new Point(227, 100);
			this.tbSMTPUserName.Name = "tbSMTPUserName";
			this.tbSMTPUserName.ScrollBars = ScrollBars.Vertical;
			this.tbSMTPUserName.Size = new Size(129, 21);
			this.tbSMTPUserName.TabIndex = 12;
			this.lbSMTPUserName.AssociatedControl = this.tbSMTPUserName;
			this.lbSMTPUserName.AutoSize = true;
			this.lbSMTPUserName.BackColor = Color.LightGray;
			this.lbSMTPUserName.FlatStyle = FlatStyle.System;
			this.lbSMTPUserName.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbSMTPUserName.ForeColor = SystemColors.ControlText;
			this.lbSMTPUserName.Location = new Point(158, 103);
			this.lbSMTPUserName.Name = "lbSMTPUserName";
			this.lbSMTPUserName.Size = new Size(63, 13);
			this.lbSMTPUserName.TabIndex = 11;
			this.lbSMTPUserName.Text = "User Name:";
			this.ckSMTPEnableSsl.AutoSize = true;
			this.ckSMTPEnableSsl.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ckSMTPEnableSsl.Location = new Point(454, 25);
			this.ckSMTPEnableSsl.Name = "ckSMTPEnableSsl";
			this.ckSMTPEnableSsl.ReadOnly = false;
			this.ckSMTPEnableSsl.Size = new Size(78, 17);
			this.ckSMTPEnableSsl.TabIndex = 8;
			this.ckSMTPEnableSsl.Text = "Enable SSL";
			this.ckSMTPEnableSsl.UseVisualStyleBackColor = true;
			this.rbDefaultCredentials.AutoSize = true;
			this.rbDefaultCredentials.BackColor = Color.Transparent;
			this.rbDefaultCredentials.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rbDefaultCredentials.ForeColor = Color.MediumBlue;
			this.rbDefaultCredentials.Location = new Point(6, 78);
			this.rbDefaultCredentials.Name = "rbDefaultCredentials";
			this.rbDefaultCredentials.ReadOnly = false;
			this.rbDefaultCredentials.SelectedValue = null;
			this.rbDefaultCredentials.Size = new Size(167, 17);
			this.rbDefaultCredentials.TabIndex = 9;
			this.rbDefaultCredentials.TabStop = true;
			this.rbDefaultCredentials.Text = "Use Default SMTP Credentials";
			this.rbDefaultCredentials.UseVisualStyleBackColor = false;
			this.rbDefaultCredentials.Value = "Use MAPI";
			this.rbSpecifyCredentials.AutoSize = true;
			this.rbSpecifyCredentials.BackColor = Color.Transparent;
			this.rbSpecifyCredentials.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rbSpecifyCredentials.ForeColor = Color.MediumBlue;
			this.rbSpecifyCredentials.Location = new Point(6, 101);
			this.rbSpecifyCredentials.Name = "rbSpecifyCredentials";
			this.rbSpecifyCredentials.ReadOnly = false;
			this.rbSpecifyCredentials.SelectedValue = null;
			this.rbSpecifyCredentials.Size = new Size(146, 17);
			this.rbSpecifyCredentials.TabIndex = 10;
			this.rbSpecifyCredentials.TabStop = true;
			this.rbSpecifyCredentials.Text = "Specify SMTP Credentials";
			this.rbSpecifyCredentials.UseVisualStyleBackColor = false;
			this.rbSpecifyCredentials.Value = "Use Microsoft Outlook";
			this.tbSMTPFromName.AssociatedLabel = this.lbFromName;
			this.tbSMTPFromName.BackColor = SystemColors.Window;
			this.tbSMTPFromName.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbSMTPFromName.ForeColor = Color.Maroon;
			this.tbSMTPFromName.IgnoreForceCaps = true;
			this.tbSMTPFromName.Location = new Point(77, 50);
			this.tbSMTPFromName.Name = "tbSMTPFromName";
			this.tbSMTPFromName.ScrollBars = ScrollBars.Vertical;
			this.tbSMTPFromName.Size = new Size(250, 21);
			this.tbSMTPFromName.TabIndex = 5;
			this.lbFromName.AssociatedControl = this.tbSMTPFromName;
			this.lbFromName.AutoSize = true;
			this.lbFromName.BackColor = Color.LightGray;
			this.lbFromName.FlatStyle = FlatStyle.System;
			this.lbFromName.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbFromName.ForeColor = SystemColors.ControlText;
			this.lbFromName.Location = new Point(6, 53);
			this.lbFromName.Name = "lbFromName";
			this.lbFromName.Size = new Size(65, 13);
			this.lbFromName.TabIndex = 4;
			this.lbFromName.Text = "From Name:";
			this.tbSMTPServer.AssociatedLabel = this.lbSMTPServer;
			this.tbSMTPServer.BackColor = SystemColors.Window;
			this.tbSMTPServer.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbSMTPServer.ForeColor = Color.Maroon;
			this.tbSMTPServer.IgnoreForceCaps = true;
			this.tbSMTPServer.Location = new Point(77, 23);
			this.tbSMTPServer.Name = "tbSMTPServer";
			this.tbSMTPServer.ScrollBars = ScrollBars.Vertical;
			this.tbSMTPServer.Size = new Size(274, 21);
			this.tbSMTPServer.TabIndex = 1;
			this.lbSMTPServer.AssociatedControl = this.tbSMTPServer;
			this.lbSMTPServer.AutoSize = true;
			this.lbSMTPServer.BackColor = Color.LightGray;
			this.lbSMTPServer.FlatStyle = FlatStyle.System;
			this.lbSMTPServer.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbSMTPServer.ForeColor = SystemColors.ControlText;
			this.lbSMTPServer.Location = new Point(7, 25);
			this.lbSMTPServer.Name = "lbSMTPServer";
			this.lbSMTPServer.Size = new Size(64, 13);
			this.lbSMTPServer.TabIndex = 0;
			this.lbSMTPServer.Text = "Mail Server:";
			this.rbSMTP.AutoSize = true;
			this.rbSMTP.BackColor = Color.Transparent;
			this.rbSMTP.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rbSMTP.ForeColor = Color.MediumBlue;
			this.rbSMTP.Location = new Point(22, 89);
			this.rbSMTP.Name = "rbSMTP";
			this.rbSMTP.ReadOnly = false;
			this.rbSMTP.SelectedValue = null;
			this.rbSMTP.Size = new Size(72, 17);
			this.rbSMTP.TabIndex = 6;
			this.rbSMTP.TabStop = true;
			this.rbSMTP.Text = "Use SMTP";
			this.rbSMTP.UseVisualStyleBackColor = false;
			this.rbSMTP.Value = "Use SMTP";
			this.rbOutlook.AutoSize = true;
			this.rbOutlook.BackColor = Color.Transparent;
			this.rbOutlook.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rbOutlook.ForeColor = Color.MediumBlue;
			this.rbOutlook.Location = new Point(21, 43);
			this.rbOutlook.Name = "rbOutlook";
			this.rbOutlook.ReadOnly = false;
			this.rbOutlook.SelectedValue = null;
			this.rbOutlook.Size = new Size(130, 17);
			this.rbOutlook.TabIndex = 1;
			this.rbOutlook.TabStop = true;
			this.rbOutlook.Text = "Use Microsoft Outlook";
			this.rbOutlook.UseVisualStyleBackColor = false;
			this.rbOutlook.Value = "Use Microsoft Outlook";
			this.groupPanel1.Controls.Add(this.lbTestEmailNote);
			this.groupPanel1.Controls.Add(this.gpEmailService);
			this.groupPanel1.Controls.Add(this.rbEmailService);
			this.groupPanel1.Controls.Add(this.llSMTPMoreInfo);
			this.groupPanel1.Controls.Add(this.llSMTPServerRequest);
			this.groupPanel1.Controls.Add(this.btnTestSettings);
			this.groupPanel1.Controls.Add(this.rbOutlook);
			this.groupPanel1.Controls.Add(this.lbOutgoingEmailServerType);
			this.groupPanel1.Controls.Add(this.rbSMTP);
			this.groupPanel1.Controls.Add(this.gpSMTPSettings);
			this.groupPanel1.Controls.Add(this.rbMapi);
			this.groupPanel1.Controls.Add(this.llMAPIMoreInfo);
			this.groupPanel1.Controls.Add(this.llOutlookMoreInfo);
			this.groupPanel1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.groupPanel1.HeaderFont = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.groupPanel1.HeaderText = "General Email Setup";
			this.groupPanel1.Location = new Point(12, 12);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new Size(763, 495);
			this.groupPanel1.TabIndex = 28;
			this.lbTestEmailNote.BackColor = Color.LightGray;
			this.lbTestEmailNote.FlatStyle = FlatStyle.System;
			this.lbTestEmailNote.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbTestEmailNote.ForeColor = SystemColors.ControlText;
			this.lbTestEmailNote.Location = new Point(461, 54);
			this.lbTestEmailNote.Name = "lbTestEmailNote";
			this.lbTestEmailNote.Size = new Size(289, 29);
			this.lbTestEmailNote.TabIndex = 16;
			this.lbTestEmailNote.Text = "*Note: This sends an email using the selected server type, or places an email in the BRALANOR Email Service queue.";
			this.gpEmailService.Controls.Add(this.lblExport);
			this.gpEmailService.Controls.Add(this.lblImport);
			this.gpEmailService.Controls.Add(this.btnCopyEmailSettings);
			this.gpEmailService.Controls.Add(this.bLabel2);
			this.gpEmailService.Controls.Add(this.rtEmailServiceBuildDate);
			this.gpEmailService.Controls.Add(this.bLabel1);
			this.gpEmailService.Controls.Add(this.tbEmailServiceServer);
			this.gpEmailService.Controls.Add(this.llRemoveDBConnections);
			this.gpEmailService.Controls.Add(this.lbEmailServer);
			this.gpEmailService.Controls.Add(this.gridEmailService);
			this.gpEmailService.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.gpEmailService.HeaderFont = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.gpEmailService.HeaderText = "Email Service Settings";
			this.gpEmailService.Location = new Point(36, 277);
			this.gpEmailService.Name = "gpEmailService";
			this.gpEmailService.Size = new Size(721, 212);
			this.gpEmailService.TabIndex = 15;
			this.lblExport.ActiveLinkColor = Color.DodgerBlue;
			this.lblExport.AutoSize = true;
			this.lblExport.BackColor = Color.LightGray;
			this.lblExport.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblExport.LinkBehavior = LinkBehavior.HoverUnderline;
			this.lblExport.LinkColor = Color.Green;
			this.lblExport.Location = new Point(606, 193);
			this.lblExport.Name = "lblExport";
			this.lblExport.Size = new Size(51, 13);
			this.lblExport.TabIndex = 45;
			this.lblExport.TabStop = true;
			this.lblExport.Text = "Export...";
			this.lblImport.ActiveLinkColor = Color.DodgerBlue;
			this.lblImport.AutoSize = true;
			this.lblImport.BackColor = Color.LightGray;
			this.lblImport.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblImport.LinkBehavior = LinkBehavior.HoverUnderline;
			this.lblImport.LinkColor = Color.Green;
			this.lblImport.Location = new Point(663, 193);
			this.lblImport.Name = "lblImport";
			this.lblImport.Size = new Size(51, 13);
			this.lblImport.TabIndex = 44;
			this.lblImport.TabStop = true;
			this.lblImport.Text = "Import...";
			this.btnCopyEmailSettings.BackColor = Color.WhiteSmoke;
			this.btnCopyEmailSettings.BackColorOverride = Color.WhiteSmoke;
			this.btnCopyEmailSettings.Enabled = false;
			this.btnCopyEmailSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnCopyEmailSettings.ForeColor = Color.Black;
			this.btnCopyEmailSettings.ForeColorOverride = SystemColors.ControlText;
			this.btnCopyEmailSettings.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnCopyEmailSettings.Location = new Point(597, 72);
			this.btnCopyEmailSettings.Name = "btnCopyEmailSettings";
			this.btnCopyEmailSettings.ReadOnly = false;
			this.btnCopyEmailSettings.Size = new Size(50, 22);
			this.btnCopyEmailSettings.TabIndex = 43;
			this.btnCopyEmailSettings.Text = "Copy";
			this.btnCopyEmailSettings.UseVisualStyleBackColor = false;
			this.bLabel2.AssociatedControl = this.tbEmailServiceServer;
			this.bLabel2.AutoSize = true;
			this.bLabel2.BackColor = Color.LightGray;
			this.bLabel2.FlatStyle = FlatStyle.System;
			this.bLabel2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bLabel2.ForeColor = SystemColors.ControlText;
			this.bLabel2.Location = new Point(6, 51);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new Size(233, 13);
			this.bLabel2.TabIndex = 42;
			this.bLabel2.Text = "List of Database(s) Monitored by Email Service:";
			this.tbEmailServiceServer.AssociatedLabel = this.lbEmailServer;
			this.tbEmailServiceServer.BackColor = SystemColors.Window;
			this.tbEmailServiceServer.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tbEmailServiceServer.ForeColor = Color.Maroon;
			this.tbEmailServiceServer.IgnoreForceCaps = true;
			this.tbEmailServiceServer.Location = new Point(171, 21);
			this.tbEmailServiceServer.Name = "tbEmailServiceServer";
			this.tbEmailServiceServer.ScrollBars = ScrollBars.Vertical;
			this.tbEmailServiceServer.Size = new Size(312, 21);
			this.tbEmailServiceServer.TabIndex = 22;
			this.rtEmailServiceBuildDate.AutoSize = true;
			this.rtEmailServiceBuildDate.BackColor = Color.LightGray;
			this.rtEmailServiceBuildDate.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rtEmailServiceBuildDate.ForeColor = Color.Navy;
			this.rtEmailServiceBuildDate.Location = new Point(619, 24);
			this.rtEmailServiceBuildDate.Name = "rtEmailServiceBuildDate";
			this.rtEmailServiceBuildDate.Size = new Size(23, 13);
			this.rtEmailServiceBuildDate.TabIndex = 39;
			this.rtEmailServiceBuildDate.Text = "n/a";
			this.rtEmailServiceBuildDate.UseMnemonic = false;
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = Color.LightGray;
			this.bLabel1.FlatStyle = FlatStyle.System;
			this.bLabel1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bLabel1.ForeColor = SystemColors.ControlText;
			this.bLabel1.Location = new Point(489, 24);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new Size(124, 13);
			this.bLabel1.TabIndex = 38;
			this.bLabel1.Text = "Email Service Build Date:";
			this.llRemoveDBConnections.ActiveLinkColor = Color.DodgerBlue;
			this.llRemoveDBConnections.AutoSize = true;
			this.llRemoveDBConnections.BackColor = Color.LightGray;
			this.llRemoveDBConnections.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.llRemoveDBConnections.LinkBehavior = LinkBehavior.HoverUnderline;
			this.llRemoveDBConnections.LinkColor = Color.Green;
			this.llRemoveDBConnections.Location = new Point(6, 193);
			this.llRemoveDBConnections.Name = "llRemoveDBConnections";
			this.llRemoveDBConnections.Size = new Size(179, 13);
			this.llRemoveDBConnections.TabIndex = 41;
			this.llRemoveDBConnections.TabStop = true;
			this.llRemoveDBConnections.Text = "Remove all database connections...";
			this.lbEmailServer.AssociatedControl = this.tbEmailServiceServer;
			this.lbEmailServer.AutoSize = true;
			this.lbEmailServer.BackColor = Color.LightGray;
			this.lbEmailServer.FlatStyle = FlatStyle.System;
			this.lbEmailServer.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lbEmailServer.ForeColor = SystemColors.ControlText;
			this.lbEmailServer.Location = new Point(6, 24);
			this.lbEmailServer.Name = "lbEmailServer";
			this.lbEmailServer.Size = new Size(159, 13);
			this.lbEmailServer.TabIndex = 23;
			this.lbEmailServer.Text = "Email Service Location (Server):";
			this.gridEmailService.AllowUserToAddRows = false;
			this.gridEmailService.AllowUserToDeleteRows = false;
			this.gridEmailService.AllowUserToResizeRows = false;
			dataGridViewCellStyle.BackColor = Color.FromArgb(236, 245, 251);
			this.gridEmailService.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this.gridEmailService.AutoGenerateColumns = false;
			this.gridEmailService.BackgroundColor = Color.Silver;
			this.gridEmailService.BorderStyle = BorderStyle.Fixed3D;
			this.gridEmailService.CellBorderStyle = DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = Color.FromArgb(207, 221, 240);
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			this.gridEmailService.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridEmailService.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridEmailService.Columns.AddRange(new DataGridViewColumn[]
			{
				this.application,
				this.database,
				this.server,
				this.smtpServer
			});
			this.gridEmailService.EnableHeadersVisualStyles = false;
			this.gridEmailService.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.gridEmailService.GridColor = Color.Silver;
			this.gridEmailService.InstantDelete = true;
			this.gridEmailService.Location = new Point(6, 97);
			this.gridEmailService.MultiSelect = false;
			this.gridEmailService.Name = "gridEmailService";
			this.gridEmailService.ReadOnly = true;
			this.gridEmailService.RowHeadersVisible = false;
			this.gridEmailService.RowLineCount = 1;
			dataGridViewCellStyle3.BackColor = Color.White;
			this.gridEmailService.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridEmailService.RowTemplate.Height = 18;
			this.gridEmailService.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridEmailService.Size = new Size(708, 87);
			this.gridEmailService.TabIndex = 40;
			this.gridEmailService.UseFullCustomPainting = false;
			this.application.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.application.FillWeight = 150f;
			this.application.HeaderText = "Application";
			this.application.Name = "application";
			this.application.ReadOnly = true;
			this.application.Width = 175;
			this.database.FillWeight = 150f;
			this.database.HeaderText = "Database Name";
			this.database.Name = "database";
			this.database.ReadOnly = true;
			this.database.Width = 200;
			this.server.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.server.FillWeight = 150f;
			this.server.HeaderText = "Database Server";
			this.server.Name = "server";
			this.server.ReadOnly = true;
			this.server.Width = 175;
			this.smtpServer.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.smtpServer.HeaderText = "SMTP Server";
			this.smtpServer.Name = "smtpServer";
			this.smtpServer.ReadOnly = true;
			this.rbEmailService.AutoSize = true;
			this.rbEmailService.BackColor = Color.Transparent;
			this.rbEmailService.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.rbEmailService.ForeColor = Color.MediumBlue;
			this.rbEmailService.Location = new Point(21, 254);
			this.rbEmailService.Name = "rbEmailService";
			this.rbEmailService.ReadOnly = false;
			this.rbEmailService.SelectedValue = null;
			this.rbEmailService.Size = new Size(130, 17);
			this.rbEmailService.TabIndex = 9;
			this.rbEmailService.TabStop = true;
			this.rbEmailService.Text = "Use BRALANOR Email Service";
			this.rbEmailService.UseVisualStyleBackColor = false;
			this.rbEmailService.Value = "Use SMTP";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(784, 559);
			base.Controls.Add(this.groupPanel1);
			base.Name = "EmailSetupDialogNew";
			this.ShowAuditButton = true;
			this.Text = "Email Setup Dialog";
			base.Controls.SetChildIndex(this.llHelpVideo, 0);
			base.Controls.SetChildIndex(this.panelSaveCancel, 0);
			base.Controls.SetChildIndex(this.groupPanel1, 0);
			this.gpSMTPSettings.ResumeLayout(false);
			this.gpSMTPSettings.PerformLayout();
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel1.PerformLayout();
			this.gpEmailService.ResumeLayout(false);
			this.gpEmailService.PerformLayout();
			((ISupportInitialize)this.gridEmailService).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		private BLinkLabel llSMTPServerRequest;
		private BLabel lbOutgoingEmailServerType;
		private BButton btnTestSettings;
		private BLinkLabel llMAPIMoreInfo;
		private BLinkLabel llOutlookMoreInfo;
		private BRadioButton rbMapi;
		private BLinkLabel llSMTPMoreInfo;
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
		private BRadioButton rbSMTP;
		private BRadioButton rbOutlook;
		private GroupPanel groupPanel1;
		private BNumberBox tbSMTPPort;
		private BLabel bLabel4;
		private BRadioButton rbEmailService;
		private GroupPanel gpEmailService;
		private BTextBox tbEmailServiceServer;
		private BLabel lbEmailServer;
		private BReadOnlyField rtEmailServiceBuildDate;
		private BLabel bLabel1;
		private BLinkLabel llRemoveDBConnections;
		private BDataGridWithButtons gridEmailService;
		/// <summary>
		/// The Name values of these columns ("application", "database", "server") are the keys used
		/// to read cells in the edit, copy and delete handlers.
		/// </summary>
		private DataGridViewBTextBoxColumn application;
		private DataGridViewBTextBoxColumn database;
		private DataGridViewBTextBoxColumn server;
		private DataGridViewBTextBoxColumn smtpServer;
		private BLabel bLabel2;
		private BButton btnCopyEmailSettings;
		private BLabel lbTestEmailNote;
		private BLinkLabel lblExport;
		private BLinkLabel lblImport;

		/// <summary>
		/// File format for import and export: a DataTable with one row per monitored connection,
		/// holding the connection and its email settings as objects. Changing its column names or
		/// types would break reading files written with the current layout.
		/// </summary>
		[Serializable]
		public class SerializableEmailServiceSettings
		{
			public SerializableEmailServiceSettings()
			{
				this.SettingsTable = new DataTable();
				this.SettingsTable.Columns.Add("dbConnectionInfo", typeof(SerializableDatabaseConnectionInformation));
				this.SettingsTable.Columns.Add("emailDBSettings", typeof(MelveTor.Tools.Email.EmailDatabaseSettings));
			}

			/// <summary>
			/// Public field, filled by lblExport_Click and read by lblImport_Click after
			/// deserialization.
			/// </summary>
			public DataTable SettingsTable;
		}
	}
}
