namespace LanbeLia.Database
{
	#region Namespaces

	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using LanbeLia.Controls;
	using MelveTor;
	using LanbeLia.Dialog.Base;
	using MelveTor.Data;
	using MelveTor.Data.SqlClient;
	using MelveTor.Settings;
	using LanbeLia.Properties;
	using LanbeLia.Controls.Internal;
	using LanbeLia.Settings;
	using LanbeLia.Tools;
	using LanbeLia.UserInterface;
	using LanbeLia.Controls.Common;

	#endregion

	/// <summary>
	/// Class to handle setting up the program and local settings.
	/// </summary>
	/// <remarks>
	/// Of Note: When this form opens, it disables the Event broadcasting from DatabaseSettings and User.  It will hooking the events back up when it closes.  If you need to hook into the database changed from this dialog, make sure you close and then reopen the dialog for your events to broadcast.
	/// </remarks>
	public class ProgramAndAdminDatabaseSetup : BRALANORForm
	{
		#region Fields (2)

		private bool _DatabaseChanged;
		private bool _AdminDatabaseChanged; // If the Administrative Database has been changed.
		private DatabaseErrorType dbErrorType;

		private IContainer components;
		private OkCancel okCancel1;
		private DatabaseConfigurationControl dbcAdmin;
		private BevelLine bevelLine1;
		private DatabaseConfigurationControl dbcApplication;
		private GroupPanel gpAdminDatabase;
		private GroupPanel gpApplicationDatabase;
		private GroupPanel gpInfo;
		private BLabel lbInfo;

		#endregion Fields

		#region Properties (2)

		/// <summary>
		/// Indicates that the database schema has changed for the program.
		/// </summary>
		public bool DatabaseChanged
		{
			// The stored flag is ORed with the control's own flag, so setting this to false does
			// not hide a change the control still reports.
			get { return _DatabaseChanged || dbcApplication.DatabaseChanged; }
			set
			{
				if (_DatabaseChanged == value)
					return;

				_DatabaseChanged = value;
			}
		}

		/// <summary>
		/// Indicates that the database schema has changed for the used Administration Database
		/// </summary>
		public bool AdminDatabaseChanged
		{
			// The stored flag is ORed with the control's own flag, so setting this to false does
			// not hide a change the control still reports.
			get { return _AdminDatabaseChanged || dbcAdmin.DatabaseChanged; }
			set
			{
				if (_AdminDatabaseChanged == value)
					return;

				_AdminDatabaseChanged = value;
			}
		}

		#endregion Properties

		#region Constructors (2)
		/// <summary>
		/// Shows the <see cref="ProgramAndAdminDatabaseSetup"/> dialog.
		/// </summary>
		public ProgramAndAdminDatabaseSetup()
			: this(DatabaseErrorType.None) { } // ProgramAndAdminDatabaseSetup()

		/// <summary>
		/// Shows the <see cref="ProgramAndAdminDatabaseSetup"/> dialog.
		/// </summary>
		/// <param name="dbErrorType">The error that occurred while connecting to the databases.</param>
		public ProgramAndAdminDatabaseSetup(DatabaseErrorType dbErrorType)
			: base(true)
		{
			InitializeComponent();

			this.dbErrorType = dbErrorType;

			// Suspends the broadcasting of the events for the database and the user.
			ApplicationGlobal.DatabaseSettings.SuspendEvents();
			// These are resumed only in OnClosing once the form really closes, so every path that
			// closes the dialog must go through it.
			ApplicationGlobal.User.SuspendEvents();

			// Sets the fields for the form.
			SetFields();

			// Enable/Disable the OK button when connect event is fired
			dbcAdmin.DisableControlsForConnect += new DisableControlsForConnectEvent(OnDisableControlsForConnect);
			// Both controls share one handler, so the OK button follows whichever control raised
			// the event last.
			dbcApplication.DisableControlsForConnect += new DisableControlsForConnectEvent(OnDisableControlsForConnect);

			// Make the headers formatted correctly.
			string app = MelveTor.Tools.StringTools.SpaceString(ApplicationGlobal.ApplicationConstants.ApplicationType.ToString());
			// Fills the #APPLICATION# placeholder from the designer text with the spaced-out
			// application type name.
			gpApplicationDatabase.HeaderText = gpApplicationDatabase.HeaderText.Replace("#APPLICATION#", app);
			lbInfo.Text = lbInfo.Text.Replace("#APPLICATION#", app);
		} // ProgramAndAdminDatabaseSetup()

		private void OnDisableControlsForConnect(bool enable)
		{
			okCancel1.OkEnabled = enable;
		} 
		#endregion Constructors

		#region Methods (3)

		#region Private Methods (3)

		/// <summary>
		/// Updates the program's database settings.
		/// </summary>
		private bool SaveSettings()
		{
			// Attempt to save the connection.
			if (!dbcAdmin.Connected || !dbcApplication.Connected)
				return false;

			// Update the Database Settings.
			ApplicationGlobal.DatabaseSettings.DatabaseServer = dbcApplication.DatabaseServer;
			ApplicationGlobal.DatabaseSettings.DatabaseLogin = dbcApplication.DatabaseLogin;
			ApplicationGlobal.DatabaseSettings.DatabasePassword = dbcApplication.DatabasePassword;
			ApplicationGlobal.DatabaseSettings.DataFolder = dbcApplication.DataFolder;

			// Update the Administration Database Settings.
			ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = dbcAdmin.DatabaseServer;
			ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = dbcAdmin.DatabaseLogin;
			ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = dbcAdmin.DatabasePassword;
			ApplicationGlobal.DatabaseSettings.AdminDatabaseType = DatabaseType.Microsoft_SQL;
			ApplicationGlobal.DatabaseSettings.AdminDatabaseName = dbcAdmin.DatabaseName;
			ApplicationGlobal.DatabaseSettings.AdminDataFolder = dbcAdmin.DataFolder;

			// The file name is appended straight to the returned folder, so that path is expected
			// to end with a separator.
			SettingsManager<DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);

			// Runs after the admin fields are assigned and the file is saved, recording the chosen
			// application database name for this application type.
			ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
				ApplicationGlobal.ApplicationConstants.ApplicationType, dbcApplication.DatabaseName);

			// Taken from SettingsChanged rather than DatabaseChanged; the getters still add each
			// control's DatabaseChanged on top of this.
			AdminDatabaseChanged = dbcAdmin.SettingsChanged;
			DatabaseChanged = dbcApplication.SettingsChanged;

			return true;
		} // SaveSettings()

		/// <summary>
		/// Sets the fields for the form.
		/// </summary>
		private void SetFields()
		{
			// When there are no settings at all, both controls keep their designer defaults.
			if (ApplicationGlobal.DatabaseSettings != null)
			{
				// The saved connection is used only when the user already has a database name for
				// this application type; otherwise the control starts from a blank SQL2005 entry.
				if (ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType))
				{
					dbcApplication.SetInitialValues(ApplicationGlobal.DatabaseSettings.ConnectionInformation);
				}
				else
				{
					dbcApplication.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL,
                        ApplicationGlobal.ApplicationConstants.ApplicationType, "", "", "", "", ""));
				}

				// The same rule applies to the administration database, keyed by
				// ApplicationType.Administration.
				if (ApplicationGlobal.User.DatabaseName.ContainsKey(MelveTor.ApplicationType.Administration))
				{
					dbcAdmin.SetInitialValues(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
				}
				else
				{
					dbcAdmin.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, MelveTor.ApplicationType.Administration, "", "", "", "", ""));
				}
			}
		} // SetFields()

		/// <summary>
		/// Validates the connection and saves the program settings if valid.
		/// </summary>
		/// <remarks>Returns true if the form can close with an OK dialogresult, false otherwise.</remarks>
		private bool OkToCloseAndSave()
		{
			// Attempt to save the connection.
			if (!dbcAdmin.Connected || !dbcApplication.Connected)
			{
				// The message names whichever connections are still missing, and the balloon is
				// anchored to the OK buttons.
				string message = string.Empty;

				// Show why we couldn't
				if (!dbcApplication.Connected && !dbcAdmin.Connected)
					message = "You must connect to both an Administrative and Application database server and select a database to continue.";
				else if (!dbcAdmin.Connected)
					message = "You must connect to an Administrative database server and select a database to continue.";
				else
					message = "You must connect to an Application database server and select a database to continue.";
				BalloonTip tip = BalloonTip.GetBallonTip();
				tip.Format(okCancel1, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomMiddle, BalloonTipIcon.Error);
				tip.Show();

				return false;
			}

			if (!SaveSettings())
			{
				string msg;
				msg = "Failed saving database settings.  Please make sure your settings are correct.";
				BMessageBox.Show(msg, "Error Saving Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return true;
		} // OkToCloseAndSave()

		#region Overrides (1)

		/// <summary>
		/// Raises the Load event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			Control controlToShowError = this;
			string error = string.Empty;

			// Find out which database has the error.
			switch (dbErrorType)
			{
				case DatabaseErrorType.Administration:
					if (!string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.AdminDatabaseServer))
					{
						error = "Invalid Administrative Database";
						controlToShowError = dbcAdmin.GetDatabaseControl();
					}

					break;

				case DatabaseErrorType.Application:
					if (!string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.DatabaseServer))
					{
						error = "Invalid Application Database";
						controlToShowError = dbcApplication.GetDatabaseControl();
					}

					break;

				// A settings load failure is always shown, pointing at the whole application
				// control rather than its database field.
				case DatabaseErrorType.LoadingSettings:
					error = "Error loading Database Settings";
					controlToShowError = dbcApplication;
					break;
			}

			// controlToShowError stays as the form itself when no server was configured, so a
			// first run with empty settings shows no balloon even when an error type was passed
			// in.
			if (controlToShowError != this && !string.IsNullOrEmpty(error))
			{
				BalloonTip tip = BalloonTip.GetBallonTip();
				tip.Format(controlToShowError, BalloonTipType.MessageBalloon, "Database Error", error, BalloonAlignment.TopLeft, BalloonTipIcon.Error);
				tip.Show();
			} // if
		} // OnLoad()

		/// <summary>
		/// Raises the Closing event.
		/// </summary>
		/// <param name="e">A CancelEventArgs containing the event data.</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);

			// If the dialog was accepted, save the settings; otherwise resume the old ones.
			if (this.DialogResult == DialogResult.OK)
			{
				// When validation fails, returning here keeps the dialog open, so the events
				// suspended in the constructor stay suspended until a later close gets past this
				// point.
				if (!OkToCloseAndSave())
				{
					e.Cancel = true;
					return;
				} // if
			}
			else
			{
				// Resume the settings.
				dbcAdmin.ResetInitialValues();
				dbcApplication.ResetInitialValues();
				// Clears only the stored flags; the getters still read each control's own
				// DatabaseChanged.
				AdminDatabaseChanged = false;
				DatabaseChanged = false;
			} // else

			// Hide any visile balloon tips is there were any.
			BalloonTip tip = BalloonTip.GetBallonTip();
			// Hides the balloon obtained the same way in OnLoad and OkToCloseAndSave, so it does
			// not stay up after the form closes.
			tip.Hide();

			// Resume the broadcasting of the event for the database and user.
			ApplicationGlobal.DatabaseSettings.ResumeEvents();
			ApplicationGlobal.User.ResumeEvents();
		} // OnClosing()

		/// <summary>
		/// Releases the resources used by the instance of the class.
		/// </summary>
		/// <param name="disposing">True if clearing managed resoruces.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		} // Dispose()

		#endregion Overrides
		#endregion Private Methods

		#endregion Methods

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgramAndAdminDatabaseSetup));
			this.dbcAdmin = new DatabaseConfigurationControl();
			this.okCancel1 = new OkCancel();
			this.bevelLine1 = new BevelLine();
			this.dbcApplication = new DatabaseConfigurationControl();
			this.gpAdminDatabase = new GroupPanel();
			this.gpApplicationDatabase = new GroupPanel();
			this.gpInfo = new GroupPanel();
			this.lbInfo = new BLabel();
			this.gpAdminDatabase.SuspendLayout();
			this.gpApplicationDatabase.SuspendLayout();
			this.gpInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// dbcAdmin
			// 
			this.dbcAdmin.BackColor = Color.LightGray;
			this.dbcAdmin.DatabaseChanged = false;
			this.dbcAdmin.DataFolder = "C:\\";
			this.dbcAdmin.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.dbcAdmin.IsAdminDatabase = true;
			this.dbcAdmin.Location = new Point(6, 24);
			this.dbcAdmin.Name = "dbcAdmin";
			this.dbcAdmin.ShowBrowseButtons = true;
			this.dbcAdmin.ShowManageButton = true;
			this.dbcAdmin.Size = new Size(364, 250);
			this.dbcAdmin.TabIndex = 0;
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.ButtonColor = Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
			this.okCancel1.Location = new Point(596, 390);
			this.okCancel1.MaximumSize = new Size(0, 30);
			this.okCancel1.MinimumSize = new Size(176, 30);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new Size(176, 30);
			this.okCancel1.TabIndex = 4;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new Point(12, 382);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new Size(760, 2);
			this.bevelLine1.TabIndex = 3;
			this.bevelLine1.TabStop = false;
			// 
			// dbcApplication
			// 
			this.dbcApplication.BackColor = Color.LightGray;
			this.dbcApplication.DatabaseChanged = false;
			this.dbcApplication.DataFolder = "C:\\";
			this.dbcApplication.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.dbcApplication.IsAdminDatabase = false;
			this.dbcApplication.Location = new Point(6, 24);
			this.dbcApplication.Name = "dbcApplication";
			this.dbcApplication.ShowBrowseButtons = true;
			this.dbcApplication.ShowManageButton = true;
			this.dbcApplication.Size = new Size(364, 250);
			this.dbcApplication.TabIndex = 0;
			// 
			// gpAdminDatabase
			// 
			this.gpAdminDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.gpAdminDatabase.Controls.Add(this.dbcAdmin);
			this.gpAdminDatabase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.gpAdminDatabase.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.gpAdminDatabase.HeaderText = "Administration Database";
			this.gpAdminDatabase.Location = new Point(12, 99);
			this.gpAdminDatabase.Name = "gpAdminDatabase";
			this.gpAdminDatabase.Size = new Size(377, 277);
			this.gpAdminDatabase.TabIndex = 1;
			// 
			// gpApplicationDatabase
			// 
			this.gpApplicationDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.gpApplicationDatabase.Controls.Add(this.dbcApplication);
			this.gpApplicationDatabase.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.gpApplicationDatabase.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.gpApplicationDatabase.HeaderText = "#APPLICATION# Application Database";
			this.gpApplicationDatabase.Location = new Point(396, 99);
			this.gpApplicationDatabase.Name = "gpApplicationDatabase";
			this.gpApplicationDatabase.Size = new Size(377, 277);
			this.gpApplicationDatabase.TabIndex = 2;
			// 
			// gpInfo
			// 
			this.gpInfo.Controls.Add(this.lbInfo);
			this.gpInfo.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.gpInfo.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.gpInfo.HeaderText = "Database Information";
			this.gpInfo.Location = new Point(12, 12);
			this.gpInfo.Name = "gpInfo";
			this.gpInfo.Size = new Size(760, 81);
			this.gpInfo.TabIndex = 0;
			// 
			// lbInfo
			// 
			this.lbInfo.BackColor = Color.LightGray;
			this.lbInfo.FlatStyle = FlatStyle.System;
			this.lbInfo.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lbInfo.ForeColor = SystemColors.ControlText;
			this.lbInfo.Location = new Point(6, 24);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new Size(747, 51);
			this.lbInfo.TabIndex = 0;
			this.lbInfo.Text = resources.GetString("lbInfo.Text");
			// 
			// ProgramAndAdminDatabaseSetup
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(784, 432);
			this.Controls.Add(this.gpInfo);
			this.Controls.Add(this.gpApplicationDatabase);
			this.Controls.Add(this.gpAdminDatabase);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.okCancel1);
			this.Name = "ProgramAndAdminDatabaseSetup";
			this.Text = "Connection Settings";
			this.gpAdminDatabase.ResumeLayout(false);
			this.gpApplicationDatabase.ResumeLayout(false);
			this.gpInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		} // InitializeComponent()

		#endregion Windows Form Designer generated code
    } // public class ProgramAndAdminDatabaseSetup : BRALANORForm
}
