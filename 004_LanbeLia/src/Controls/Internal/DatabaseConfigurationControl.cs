using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Database;
using LanbeLia.Dialog.Internal;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace LanbeLia.Controls.Internal
{
	/// <summary>
	/// Server, login, password, database and data folder of one database connection, with a
	/// Connect button. Connecting tests the server on a background thread and lists its databases;
	/// the control counts as Connected once the server answered and a database is chosen (or,
	/// with DontShowDatabases, once the server answered). The database setup dialogs of the
	/// program and the real-time service administrator use it.
	/// </summary>
	public class DatabaseConfigurationControl : BRALANORUserControl
	{
		#region Private Variables

		/// <summary>
		/// Values given to SetInitialValues. Until then this is null, which SettingsChanged and the
		/// database change check treat as nothing set.
		/// </summary>
		private DatabaseConnectionInformation _Initial;
		private DatabaseType _DatabaseType = DatabaseType.Microsoft_SQL;
		private ApplicationType _ApplicationType = ApplicationType.None;
		/// <summary>
		/// _ServerConnected is the result of the last server test. _Connected also needs a chosen
		/// database, and it is the state ConnectedStatusChanged reports.
		/// </summary>
		private bool _ServerConnected;
		private bool _Connected;
		private bool _DatabaseChanged;
		private bool _IsAdminDatabase;
		private bool _DontShowDatabases;
		private bool _ShowBrowseButtons = true;
		private bool _ShowManageButton = true;
		/// <summary>
		/// Read when the running attempt ends, so it always belongs to the attempt that set it.
		/// </summary>
		private bool _ReportConnectErrors;
		private BackgroundWorker _ConnectWorker;

		private BLabel lbServer;
		private BTextBox tbServer;
		private BButton btnBrowseServer;
		private BLabel lbLogin;
		private BTextBox tbLogin;
		private BLabel lbPassword;
		private BTextBox tbPassword;
		private BButton btnConnect;
		private BLabel lbDatabase;
		private BComboBox comboDatabases;
		private BButton btnManage;
		private BLabel lbDataFolder;
		private BTextBox tbDataFolder;
		private BButton btnBrowseFolder;
		private BLabel lbStatus;

		#endregion Private Variables

		#region Events

		/// <summary>Raised when Connected changes.</summary>
		public event ConnectedStatusChangedEvent ConnectedStatusChanged;

		/// <summary>Raised with false while a connection attempt runs and with true when it ends.</summary>
		public event DisableControlsForConnectEvent DisableControlsForConnect;

		#endregion Events

		#region Constructor

		public DatabaseConfigurationControl()
		{
			InitializeComponent();
			btnConnect.Click += new EventHandler(btnConnect_Click);
			btnBrowseServer.Click += new EventHandler(btnBrowseServer_Click);
			btnBrowseFolder.Click += new EventHandler(btnBrowseFolder_Click);
			btnManage.Click += new EventHandler(btnManage_Click);
			comboDatabases.SelectedIndexChanged += new EventHandler(comboDatabases_SelectedIndexChanged);
			// Editing the server, login or password drops the server connection. The data folder
			// is not wired here because it plays no part in the test.
			tbServer.TextChanged += new EventHandler(connectionText_TextChanged);
			tbLogin.TextChanged += new EventHandler(connectionText_TextChanged);
			tbPassword.TextChanged += new EventHandler(connectionText_TextChanged);
		}

		#endregion Constructor

		#region Properties

		[Browsable(false)]
		public string DatabaseServer
		{
			get { return tbServer.Text.Trim(); }
			set { tbServer.Text = value ?? string.Empty; }
		}

		[Browsable(false)]
		public string DatabaseLogin
		{
			get { return tbLogin.Text.Trim(); }
			set { tbLogin.Text = value ?? string.Empty; }
		}

		[Browsable(false)]
		public string DatabasePassword
		{
			// Unlike the other fields, the password is returned untrimmed, so leading and trailing
			// spaces count.
			get { return tbPassword.Text; }
			set { tbPassword.Text = value ?? string.Empty; }
		}

		/// <summary>The chosen database; empty when none is chosen.</summary>
		[Browsable(false)]
		public string DatabaseName
		{
			get { return comboDatabases.Text.Trim(); }
			set { comboDatabases.Text = value ?? string.Empty; }
		}

		[DefaultValue("")]
		public string DataFolder
		{
			get { return tbDataFolder.Text.Trim(); }
			set { tbDataFolder.Text = value ?? string.Empty; }
		}

		/// <summary>True once the server answered and, unless DontShowDatabases, a database is chosen.</summary>
		[Browsable(false)]
		public bool Connected
		{
			get { return _Connected; }
		}

		/// <summary>Set when another database was chosen or the databases were managed.</summary>
		[DefaultValue(false)]
		public bool DatabaseChanged
		{
			get { return _DatabaseChanged; }
			set { _DatabaseChanged = value; }
		}

		/// <summary>True when any value differs from those given to SetInitialValues.</summary>
		[Browsable(false)]
		public bool SettingsChanged
		{
			get
			{
				if (_Initial == null)
				{
					// With no initial values, any server or database typed in counts as a change.
					return DatabaseServer.Length > 0 || DatabaseName.Length > 0;
				}
				// Server and database names are compared ignoring case. Login, password and data
				// folder must match exactly.
				return !string.Equals(_Initial.ServerName ?? string.Empty, DatabaseServer, StringComparison.OrdinalIgnoreCase)
					|| !string.Equals(_Initial.DatabaseName ?? string.Empty, DatabaseName, StringComparison.OrdinalIgnoreCase)
					|| (_Initial.DatabaseUser ?? string.Empty) != DatabaseLogin
					|| (_Initial.DatabasePassword ?? string.Empty) != DatabasePassword
					|| (_Initial.DataFolder ?? string.Empty) != DataFolder;
			}
		}

		/// <summary>True for the admin database; the manage dialog then works on it.</summary>
		[DefaultValue(false)]
		public bool IsAdminDatabase
		{
			get { return _IsAdminDatabase; }
			set { _IsAdminDatabase = value; }
		}

		/// <summary>Hides the database row: only the server connection counts.</summary>
		[DefaultValue(false)]
		public bool DontShowDatabases
		{
			get { return _DontShowDatabases; }
			set
			{
				_DontShowDatabases = value;
				lbDatabase.Visible = comboDatabases.Visible = !value;
				btnManage.Visible = !value && _ShowManageButton;
			}
		}

		/// <summary>Shows the buttons that browse for a server and a data folder.</summary>
		[DefaultValue(true)]
		public bool ShowBrowseButtons
		{
			get { return _ShowBrowseButtons; }
			set
			{
				_ShowBrowseButtons = value;
				btnBrowseServer.Visible = btnBrowseFolder.Visible = value;
			}
		}

		/// <summary>Shows the button that opens the manage databases dialog.</summary>
		[DefaultValue(true)]
		public bool ShowManageButton
		{
			get { return _ShowManageButton; }
			set
			{
				_ShowManageButton = value;
				btnManage.Visible = value && !_DontShowDatabases;
			}
		}

		/// <summary>Set by the admin database setup, which offers its settings for the application database too.</summary>
		[DefaultValue(false)]
		public bool ShowApplyAdminToApplicationOption { get; set; }

		/// <summary>Set where the database settings' UseDifferentSettingsAsAdmin does not apply.</summary>
		[DefaultValue(false)]
		public bool IgnoreUseDifferentSettingsAsAdmin { get; set; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Fills the control from a connection and remembers it for SettingsChanged and
		/// ResetInitialValues. A connection with a server is tried at once, quietly.
		/// </summary>
		public void SetInitialValues(DatabaseConnectionInformation connectionInformation)
		{
			// connectionInformation must not be null; its type and application type are kept for
			// every later connect.
			_Initial = connectionInformation;
			_DatabaseType = connectionInformation.DBType;
			_ApplicationType = connectionInformation.ApplicationType;
			ShowValues(connectionInformation);
			// Cleared after the values are shown, so filling the control never counts as a user
			// change.
			_DatabaseChanged = false;

			// The quiet first test runs only when there is a server, and never in the designer.
			if (DatabaseServer.Length > 0 && !ControlTools.DesignMode())
			{
				StartConnect(false);
			}
		}

		/// <summary>Puts the values given to SetInitialValues back, dropping the user's changes.</summary>
		public void ResetInitialValues()
		{
			if (_Initial != null)
			{
				ShowValues(_Initial);
			}
			_DatabaseChanged = false;
		}

		/// <summary>The control to point at when the database is missing: the database list.</summary>
		public Control GetDatabaseControl()
		{
			return comboDatabases;
		}

		/// <summary>The connection the control describes now.</summary>
		public DatabaseConnectionInformation GetConnectionInformation()
		{
			return new DatabaseConnectionInformation(_DatabaseType, _ApplicationType, DatabaseServer, DatabaseName, DatabaseLogin, DatabasePassword, DataFolder);
		}

		private void ShowValues(DatabaseConnectionInformation info)
		{
			DatabaseServer = info.ServerName;
			DatabaseLogin = info.DatabaseUser;
			DatabasePassword = info.DatabasePassword;
			// The list from a previous server is dropped before the name is set. Only a successful
			// connect refills it.
			comboDatabases.Items.Clear();
			DatabaseName = info.DatabaseName;
			// An empty data folder in info keeps the folder already shown.
			if (!string.IsNullOrEmpty(info.DataFolder))
			{
				DataFolder = info.DataFolder;
			}
			// Shown values count as untested until a connect succeeds.
			SetServerConnected(false);
		}

		private void SetServerConnected(bool serverConnected)
		{
			_ServerConnected = serverConnected;
			lbStatus.Text = serverConnected ? "Connected." : "Not connected.";
			lbStatus.ForeColor = serverConnected ? Color.DarkGreen : Color.Maroon;
			comboDatabases.Enabled = btnManage.Enabled = serverConnected;
			UpdateConnected();
		}

		private void UpdateConnected()
		{
			// For example, with the server answered and no database chosen, this is false unless
			// DontShowDatabases is set.
			bool connected = _ServerConnected && (_DontShowDatabases || DatabaseName.Length > 0);
			// ConnectedStatusChanged is raised only when the value really changes.
			if (connected == _Connected)
			{
				return;
			}
			_Connected = connected;
			ConnectedStatusChanged?.Invoke(connected);
		}

		/// <summary>
		/// Tests the server and lists its databases on a background thread. reportErrors shows the
		/// failure to the user; the quiet first try only marks the control not connected.
		/// </summary>
		private void StartConnect(bool reportErrors)
		{
			// A request made while another attempt runs is ignored, including its reportErrors.
			if (_ConnectWorker != null && _ConnectWorker.IsBusy)
			{
				return;
			}
			_ReportConnectErrors = reportErrors;
			lbStatus.Text = "Connecting...";
			btnConnect.Enabled = false;
			DisableControlsForConnect?.Invoke(false);

			// The values are read here on the UI thread, because the worker must not touch the
			// controls.
			string[] values = { DatabaseServer, DatabaseLogin, DatabasePassword };
			_ConnectWorker = new BackgroundWorker();
			_ConnectWorker.DoWork += new DoWorkEventHandler(ConnectWorker_DoWork);
			_ConnectWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ConnectWorker_RunWorkerCompleted);
			_ConnectWorker.RunWorkerAsync(values);
		}

		private void ConnectWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			string[] values = (string[])e.Argument;
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_DatabaseType);
			if (!provider.AttemptConnection(values[0], values[1], values[2], _ApplicationType))
			{
				// Null marks a refused connection. An exception instead reaches the completed
				// handler through e.Error.
				e.Result = null;
				return;
			}
			// With DontShowDatabases the listing is skipped, and the empty list still counts as
			// success.
			e.Result = _DontShowDatabases ? new List<string>() : provider.ListDatabases(values[0], values[1], values[2]);
		}

		private void ConnectWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			btnConnect.Enabled = true;
			// e.Result is read only when there was no error, because reading it after the work
			// threw raises an exception.
			List<string> databases = e.Error == null ? e.Result as List<string> : null;

			if (databases == null)
			{
				SetServerConnected(false);
				if (_ReportConnectErrors)
				{
					string reason = e.Error != null ? e.Error.Message : "The server did not answer or refused the login.";
					BMessageBox.ShowError(string.Format("Unable to connect to the database server '{0}'. {1}", DatabaseServer, reason));
				}
			}
			else
			{
				// The name is kept across the refill, so a preset or typed name survives even when
				// the server does not list it.
				string selected = DatabaseName;
				comboDatabases.Items.Clear();
				foreach (string database in databases)
				{
					comboDatabases.Items.Add(database);
				}
				DatabaseName = selected;
				SetServerConnected(true);
			}
			// Raised on both outcomes, so listeners always receive the true that matches the
			// earlier false.
			DisableControlsForConnect?.Invoke(true);
		}

		#endregion Methods

		#region Event Handlers

		private void btnConnect_Click(object sender, EventArgs e)
		{
			StartConnect(true);
		}

		private void connectionText_TextChanged(object sender, EventArgs e)
		{
			if (_ServerConnected)
			{
				SetServerConnected(false);
			}
		}

		private void comboDatabases_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Once set, the flag stays set, even if the first database is chosen again.
			if (_Initial == null || !string.Equals(_Initial.DatabaseName ?? string.Empty, DatabaseName, StringComparison.OrdinalIgnoreCase))
			{
				_DatabaseChanged = true;
			}
			UpdateConnected();
		}

		private void btnBrowseServer_Click(object sender, EventArgs e)
		{
			using (SQLNetworkOnlyDatabaseServerBrowser browser = new SQLNetworkOnlyDatabaseServerBrowser())
			{
				if (browser.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(browser.SelectedServer))
				{
					DatabaseServer = browser.SelectedServer;
				}
			}
		}

		private void btnBrowseFolder_Click(object sender, EventArgs e)
		{
			using (SelectDBServerFolder folderForm = new SelectDBServerFolder(GetConnectionInformation(), DataFolder, "Select the data folder on the database server"))
			{
				if (folderForm.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(folderForm.SelectedFolder))
				{
					DataFolder = folderForm.SelectedFolder;
				}
			}
		}

		private void btnManage_Click(object sender, EventArgs e)
		{
			using (ManageDatabasesDialog dialog = new ManageDatabasesDialog(_IsAdminDatabase, DatabaseName, DatabaseServer, DatabaseLogin, DatabasePassword, _DatabaseType, _ApplicationType, DataFolder, false))
			{
				dialog.ShowDialog();
				// Reconnects with errors shown, to reload the database list after the dialog
				// changed the databases.
				if (dialog.DatabaseChanged)
				{
					_DatabaseChanged = true;
					StartConnect(true);
				}
			}
		}

		#endregion Event Handlers

		#region Designer

		/// <summary>
		/// Label rows sit at y = 9 + i * 30, plus 30 from the fourth label on: 9, 39, 69, 129, 159.
		/// The extra 30 leaves room for the Connect row at 94.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbServer = new BLabel();
			this.tbServer = new BTextBox();
			this.btnBrowseServer = new BButton();
			this.lbLogin = new BLabel();
			this.tbLogin = new BTextBox();
			this.lbPassword = new BLabel();
			this.tbPassword = new BTextBox();
			this.btnConnect = new BButton();
			this.lbDatabase = new BLabel();
			this.comboDatabases = new BComboBox();
			this.btnManage = new BButton();
			this.lbDataFolder = new BLabel();
			this.tbDataFolder = new BTextBox();
			this.btnBrowseFolder = new BButton();
			this.lbStatus = new BLabel();
			this.SuspendLayout();

			Font font = new Font("Tahoma", 8.25F);
			Control[] labels = { lbServer, lbLogin, lbPassword, lbDatabase, lbDataFolder };
			string[] texts = { "Server:", "Login:", "Password:", "Database:", "Data Folder:" };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].AutoSize = true;
				labels[i].Font = font;
				labels[i].Location = new Point(3, 9 + i * 30 + (i >= 3 ? 30 : 0));
				labels[i].Text = texts[i];
			}

			this.tbServer.Font = font;
			this.tbServer.Location = new Point(80, 6);
			this.tbServer.Size = new Size(210, 20);
			this.tbServer.TabIndex = 0;
			this.btnBrowseServer.Font = font;
			this.btnBrowseServer.Location = new Point(296, 5);
			this.btnBrowseServer.Size = new Size(60, 22);
			this.btnBrowseServer.TabIndex = 1;
			this.btnBrowseServer.Text = "Browse";

			this.tbLogin.Font = font;
			this.tbLogin.Location = new Point(80, 36);
			this.tbLogin.Size = new Size(210, 20);
			this.tbLogin.TabIndex = 2;
			this.tbPassword.Font = font;
			this.tbPassword.Location = new Point(80, 66);
			this.tbPassword.PasswordChar = '•';
			this.tbPassword.Size = new Size(210, 20);
			this.tbPassword.TabIndex = 3;

			this.btnConnect.Font = font;
			this.btnConnect.Location = new Point(80, 94);
			this.btnConnect.Size = new Size(75, 24);
			this.btnConnect.TabIndex = 4;
			this.btnConnect.Text = "&Connect";
			this.lbStatus.AutoSize = true;
			this.lbStatus.Font = font;
			this.lbStatus.ForeColor = Color.Maroon;
			this.lbStatus.Location = new Point(165, 99);
			this.lbStatus.Text = "Not connected.";

			this.comboDatabases.DropDownStyle = ComboBoxStyle.DropDown;
			this.comboDatabases.Enabled = false;
			this.comboDatabases.Font = font;
			this.comboDatabases.Location = new Point(80, 126);
			this.comboDatabases.Size = new Size(210, 21);
			this.comboDatabases.TabIndex = 5;
			this.btnManage.Enabled = false;
			this.btnManage.Font = font;
			this.btnManage.Location = new Point(296, 125);
			this.btnManage.Size = new Size(60, 22);
			this.btnManage.TabIndex = 6;
			this.btnManage.Text = "Manage";

			this.tbDataFolder.Font = font;
			this.tbDataFolder.Location = new Point(80, 156);
			this.tbDataFolder.Size = new Size(210, 20);
			this.tbDataFolder.TabIndex = 7;
			this.btnBrowseFolder.Font = font;
			this.btnBrowseFolder.Location = new Point(296, 155);
			this.btnBrowseFolder.Size = new Size(60, 22);
			this.btnBrowseFolder.TabIndex = 8;
			this.btnBrowseFolder.Text = "Browse";

			this.Controls.AddRange(new Control[] { lbServer, tbServer, btnBrowseServer, lbLogin, tbLogin, lbPassword, tbPassword, btnConnect, lbStatus, lbDatabase, comboDatabases, btnManage, lbDataFolder, tbDataFolder, btnBrowseFolder });
			this.Name = "DatabaseConfigurationControl";
			this.Size = new Size(364, 190);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Designer
	}
}
