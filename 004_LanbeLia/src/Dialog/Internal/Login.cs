using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data;
using MelveTor.Security;
using MelveTor.Security.User;
using LorreviaCommand = MelveTor.Data.SqlClient.LorreviaCommand;
using LorreviaConnection = MelveTor.Data.SqlClient.LorreviaConnection;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The sign-in dialog. MainForm fills it from the command line, the Active Directory mapping
	/// and the settings, tries a silent login first and shows it only when that fails. The user is
	/// checked against the Users table of the admin database; after MaximumAttempts failures the
	/// dialog closes with Abort, and MainForm ends the program.
	/// </summary>
	public class Login : BRALANORForm
	{
		#region Constants

		public const int MaximumAttempts = 3;

		#endregion Constants

		#region Private Variables

		private readonly User _User = new User();
		private string _Username = string.Empty;
		private string _Password = string.Empty;
		private string _PasswordHash = string.Empty;
		private string _EncodedUserName = string.Empty;
		private string _AlternateADUsername = string.Empty;
		private bool _RequirePassword = true;
		private int _FailedAttempts;

		private BLabel lbUsername;
		private BLabel lbPassword;
		private BLabel lbMessage;
		private BTextBox tbUsername;
		private BTextBox tbPassword;
		private BevelLine bevelLine1;
		private BLinkLabel linkHelp;
		private BButton btnOk;
		private BButton btnCancel;

		#endregion Private Variables

		#region Properties

		/// <summary>The user being signed in; Authenticated tells whether it worked.</summary>
		public User User
		{
			get { return _User; }
		}

		public string Username
		{
			get { return _Username; }
			set { _Username = value ?? string.Empty; }
		}

		public string Password
		{
			get { return _Password; }
			set { _Password = value ?? string.Empty; }
		}

		/// <summary>True when the user name came from outside the dialog (the command line).</summary>
		public bool UsernameSet { get; set; }

		/// <summary>True when the password came from outside the dialog (the command line).</summary>
		public bool PasswordSet { get; set; }

		/// <summary>A password already hashed as User.HashPassword does (the /PH= argument).</summary>
		public string PasswordHash
		{
			get { return _PasswordHash; }
			set { _PasswordHash = value ?? string.Empty; }
		}

		/// <summary>True when PasswordHash is to be used instead of Password.</summary>
		public bool PasswordHashSet { get; set; }

		/// <summary>The /PUE= argument, carried as given.</summary>
		public string EncodedUserName
		{
			get { return _EncodedUserName; }
			set { _EncodedUserName = value ?? string.Empty; }
		}

		/// <summary>False when the user may sign in without a password (Active Directory auto-login).</summary>
		public bool RequirePassword
		{
			get { return _RequirePassword; }
			set { _RequirePassword = value; }
		}

		/// <summary>The Active Directory name that maps to a program user.</summary>
		public string AlternateADUsername
		{
			get { return _AlternateADUsername; }
			set { _AlternateADUsername = value ?? string.Empty; }
		}

		/// <summary>True when AlternateADUsername is used to find the program user.</summary>
		public bool UseAlternateADUsername { get; set; }

		/// <summary>True when the program starts on a sample database just installed.</summary>
		public bool FirstLoadDemoDB { get; set; }

		/// <summary>When set, the dialog opens with the invalid login message shown.</summary>
		public bool ShowInvalidLoginTipOnLoad { get; set; }

		/// <summary>Failed attempts made in the dialog.</summary>
		public int FailedAttempts
		{
			get { return _FailedAttempts; }
		}

		#endregion Properties

		#region Constructor

		public Login()
		{
			InitializeComponent();
			btnOk.Click += new EventHandler(btnOk_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			linkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(linkHelp_LinkClicked);
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Signs in with the values set on the dialog: the program user of the alternate
		/// Active Directory name when one is used, by name alone when no password is required,
		/// else with the hashed or the plain password, then by the application's own check
		/// (ApplicationStartup.DoAdditionalLoginVerification). Returns User.Authenticated.
		/// </summary>
		public bool AttemptLogin()
		{
			DatabaseConnectionInformation adminInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
			string username = UseAlternateADUsername ? GetUsernameForAlternateADUsername(AlternateADUsername) : Username;

			_User.UnAuthenticate();
			if (string.IsNullOrEmpty(username))
			{
				return false;
			}

			try
			{
				if (!RequirePassword)
				{
					_User.Authenticate(adminInfo, username);
				}
				else if (PasswordHashSet && !string.IsNullOrEmpty(PasswordHash))
				{
					_User.Authenticate(adminInfo, username, PasswordHash, true, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.AdministrationSettings);
				}
				else
				{
					_User.Authenticate(adminInfo, username, Password, false, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.AdministrationSettings);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("Login failed: " + ex.Message);
				_User.UnAuthenticate();
			}

			// The application may refuse a user the admin database accepted.
			string errorMessage = string.Empty;
			if (_User.Authenticated && !ApplicationGlobal.MainForm.Startup.DoAdditionalLoginVerification(_User, ref errorMessage))
			{
				BMessageBox.ShowError(errorMessage);
				_User.UnAuthenticate();
			}

			if (_User.Authenticated)
			{
				Username = username;
			}
			return _User.Authenticated;
		}

		/// <summary>True when a user has auto-login on for this application; looked up by
		/// program user name, or by alternate Active Directory name when one is used.</summary>
		public bool UserAllowsAutoLogin(string username)
		{
			string column = UseAlternateADUsername ? "alternateActiveDirectoryUsername" : "userName";
			object id = GetUsersField("id", column, username);
			if (id == null || id == DBNull.Value)
			{
				return false;
			}
			return User.HasAutoLoginEnabled(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, Convert.ToInt32(id), (int)ApplicationGlobal.ApplicationConstants.ApplicationType);
		}

		/// <summary>True when a program user has this name as its alternate Active Directory name.</summary>
		public bool UsernameIsAlternateADUsername(string adUsername)
		{
			return !string.IsNullOrEmpty(GetUsernameForAlternateADUsername(adUsername));
		}

		/// <summary>The program user name mapped to the alternate Active Directory name, or empty.</summary>
		public string GetUsernameForAlternateADUsername(string adUsername)
		{
			if (string.IsNullOrEmpty(adUsername))
			{
				return string.Empty;
			}
			object name = GetUsersField("userName", "alternateActiveDirectoryUsername", adUsername);
			return name == null || name == DBNull.Value ? string.Empty : Convert.ToString(name);
		}

		/// <summary>
		/// One field of the Users row whose column holds the value; the alternate name counts only
		/// where the user has it switched on.
		/// </summary>
		private static object GetUsersField(string field, string column, string value)
		{
			DatabaseConnectionInformation adminInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
			string sql = "SELECT " + field + " FROM Users WHERE " + column + " = @value";
			if (column == "alternateActiveDirectoryUsername")
			{
				sql += " AND useAlternateActiveDirectoryUsername = 1";
			}

			using (LorreviaConnection connection = new LorreviaConnection(adminInfo))
			{
				connection.Open();
				using (LorreviaCommand command = new LorreviaCommand(adminInfo.DBType, sql, connection))
				{
					IDbDataParameter parameter = command.CreateParameter();
					parameter.ParameterName = "@value";
					parameter.Value = value;
					command.Parameters.Add(parameter);
					return command.ExecuteScalar();
				}
			}
		}

		#endregion Methods

		#region Event Handlers

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			tbUsername.Text = Username;
			tbPassword.Text = PasswordSet ? Password : string.Empty;
			lbMessage.Visible = ShowInvalidLoginTipOnLoad;
			if (string.IsNullOrEmpty(Username))
			{
				tbUsername.Select();
			}
			else
			{
				tbPassword.Select();
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Username = tbUsername.Text.Trim();
			Password = tbPassword.Text;
			PasswordSet = true;
			PasswordHashSet = false;
			RequirePassword = true;
			UseAlternateADUsername = false;

			if (AttemptLogin())
			{
				DialogResult = DialogResult.OK;
				Close();
				return;
			}

			_FailedAttempts++;
			if (_FailedAttempts >= MaximumAttempts)
			{
				DialogResult = DialogResult.Abort;
				Close();
				return;
			}

			lbMessage.Visible = true;
			tbPassword.Text = string.Empty;
			tbPassword.Select();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Opens the sign-in help. Its tech support login, once its password is accepted, signs in
		/// as the support user.
		/// </summary>
		private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			using (LoginHelpForm helpForm = new LoginHelpForm())
			{
				helpForm.ShowDialog(this);
				if (!helpForm.CreateTechSupportLogin)
				{
					return;
				}
			}

			Username = "BRALANOR";
			Password = Passwords.DateDerivedPassword;
			RequirePassword = true;
			PasswordHashSet = false;
			UseAlternateADUsername = false;
			if (AttemptLogin())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		#endregion Event Handlers

		#region Designer

		private void InitializeComponent()
		{
			this.lbUsername = new BLabel();
			this.lbPassword = new BLabel();
			this.lbMessage = new BLabel();
			this.tbUsername = new BTextBox();
			this.tbPassword = new BTextBox();
			this.bevelLine1 = new BevelLine();
			this.linkHelp = new BLinkLabel();
			this.btnOk = new BButton();
			this.btnCancel = new BButton();
			this.SuspendLayout();
			//
			// lbUsername
			//
			this.lbUsername.AutoSize = true;
			this.lbUsername.Font = new Font("Tahoma", 8.25F);
			this.lbUsername.Location = new Point(20, 23);
			this.lbUsername.Name = "lbUsername";
			this.lbUsername.Text = "User Name:";
			//
			// tbUsername
			//
			this.tbUsername.Font = new Font("Tahoma", 8.25F);
			this.tbUsername.Location = new Point(100, 20);
			this.tbUsername.Name = "tbUsername";
			this.tbUsername.Size = new Size(200, 20);
			this.tbUsername.TabIndex = 0;
			//
			// lbPassword
			//
			this.lbPassword.AutoSize = true;
			this.lbPassword.Font = new Font("Tahoma", 8.25F);
			this.lbPassword.Location = new Point(20, 51);
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Text = "Password:";
			//
			// tbPassword
			//
			this.tbPassword.Font = new Font("Tahoma", 8.25F);
			this.tbPassword.Location = new Point(100, 48);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '•';
			this.tbPassword.Size = new Size(200, 20);
			this.tbPassword.TabIndex = 1;
			//
			// lbMessage
			//
			this.lbMessage.AutoSize = true;
			this.lbMessage.Font = new Font("Tahoma", 8.25F);
			this.lbMessage.ForeColor = Color.Red;
			this.lbMessage.Location = new Point(100, 74);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Text = "Invalid user name or password.";
			this.lbMessage.Visible = false;
			//
			// bevelLine1
			//
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new Point(12, 96);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new Size(296, 2);
			//
			// linkHelp
			//
			this.linkHelp.AutoSize = true;
			this.linkHelp.Font = new Font("Tahoma", 8.25F);
			this.linkHelp.Location = new Point(20, 112);
			this.linkHelp.Name = "linkHelp";
			this.linkHelp.TabIndex = 4;
			this.linkHelp.Text = "Help";
			//
			// btnOk
			//
			this.btnOk.Font = new Font("Tahoma", 8.25F);
			this.btnOk.Location = new Point(144, 106);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(75, 24);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "&OK";
			//
			// btnCancel
			//
			this.btnCancel.Font = new Font("Tahoma", 8.25F);
			this.btnCancel.Location = new Point(225, 106);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			//
			// Login
			//
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(320, 142);
			this.Controls.Add(this.lbUsername);
			this.Controls.Add(this.tbUsername);
			this.Controls.Add(this.lbPassword);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.linkHelp);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Login";
			this.ShowInTaskbar = true;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Login";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Designer
	}
}
