namespace IxroZa
{
	using System;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Dialog for setting up what the service sends for one program of a unit: the local folder
	/// and the files to zip, the FTP folder, or, for a .NET program, the SQL Server database to
	/// back up (App and File tables).
	/// </summary>
	public class Setup : Form
	{
		private Label labelLocalFolder;
		private TextBox textBoxLocalFolder;
		private Button buttonBrowseLocalFolder;
		private Label labelFiles;
		private ListBox listBoxFiles;
		private Button buttonAddFiles;
		private Button buttonRemoveFile;
		private Button buttonDefaultFiles;
		private Label labelFTPDirectory;
		private TextBox textBoxFTPDirectory;
		private CheckBox checkBoxUseDotNet;
		private GroupBox groupBoxDatabase;
		private Label labelServer;
		private TextBox textBoxServer;
		private Label labelDatabase;
		private TextBox textBoxDatabase;
		private RadioButton radioButtonWindowsAuth;
		private RadioButton radioButtonSqlAuth;
		private Label labelUserName;
		private TextBox textBoxUserName;
		private Label labelPassword;
		private TextBox textBoxPassword;
		private Label labelCommonFolder;
		private TextBox textBoxCommonFolder;
		private Button buttonBrowseCommonFolder;
		private Button buttonTestConnection;
		private Button buttonOk;
		private Button buttonCancel;
		private string connectionString;
		private int appID;
		private int unitID = 1;

		/// <summary>
		/// appID and unitID pick the one App row, and the File rows, that the dialog edits.
		/// </summary>
		public Setup(string connectionString, int appID, int unitID)
		{
			InitializeComponent();
			this.connectionString = connectionString;
			this.appID = appID;
			this.unitID = unitID;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelLocalFolder = new System.Windows.Forms.Label();
			this.textBoxLocalFolder = new System.Windows.Forms.TextBox();
			this.buttonBrowseLocalFolder = new System.Windows.Forms.Button();
			this.labelFiles = new System.Windows.Forms.Label();
			this.listBoxFiles = new System.Windows.Forms.ListBox();
			this.buttonAddFiles = new System.Windows.Forms.Button();
			this.buttonRemoveFile = new System.Windows.Forms.Button();
			this.buttonDefaultFiles = new System.Windows.Forms.Button();
			this.labelFTPDirectory = new System.Windows.Forms.Label();
			this.textBoxFTPDirectory = new System.Windows.Forms.TextBox();
			this.checkBoxUseDotNet = new System.Windows.Forms.CheckBox();
			this.groupBoxDatabase = new System.Windows.Forms.GroupBox();
			this.labelServer = new System.Windows.Forms.Label();
			this.textBoxServer = new System.Windows.Forms.TextBox();
			this.labelDatabase = new System.Windows.Forms.Label();
			this.textBoxDatabase = new System.Windows.Forms.TextBox();
			this.radioButtonWindowsAuth = new System.Windows.Forms.RadioButton();
			this.radioButtonSqlAuth = new System.Windows.Forms.RadioButton();
			this.labelUserName = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelCommonFolder = new System.Windows.Forms.Label();
			this.textBoxCommonFolder = new System.Windows.Forms.TextBox();
			this.buttonBrowseCommonFolder = new System.Windows.Forms.Button();
			this.buttonTestConnection = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxDatabase.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelLocalFolder
			// 
			this.labelLocalFolder.Location = new System.Drawing.Point(8, 11);
			this.labelLocalFolder.Name = "labelLocalFolder";
			this.labelLocalFolder.Size = new System.Drawing.Size(88, 16);
			this.labelLocalFolder.Text = "Local Folder:";
			// 
			// textBoxLocalFolder
			// 
			this.textBoxLocalFolder.Location = new System.Drawing.Point(104, 8);
			this.textBoxLocalFolder.Name = "textBoxLocalFolder";
			this.textBoxLocalFolder.Size = new System.Drawing.Size(304, 20);
			this.textBoxLocalFolder.TabIndex = 0;
			// 
			// buttonBrowseLocalFolder
			// 
			this.buttonBrowseLocalFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBrowseLocalFolder.Location = new System.Drawing.Point(416, 7);
			this.buttonBrowseLocalFolder.Name = "buttonBrowseLocalFolder";
			this.buttonBrowseLocalFolder.Size = new System.Drawing.Size(32, 22);
			this.buttonBrowseLocalFolder.TabIndex = 1;
			this.buttonBrowseLocalFolder.Text = "...";
			this.buttonBrowseLocalFolder.Click += new System.EventHandler(this.buttonBrowseLocalFolder_Click);
			// 
			// labelFiles
			// 
			this.labelFiles.Location = new System.Drawing.Point(8, 36);
			this.labelFiles.Name = "labelFiles";
			this.labelFiles.Size = new System.Drawing.Size(88, 16);
			this.labelFiles.Text = "Files to Send:";
			// 
			// listBoxFiles
			// 
			this.listBoxFiles.HorizontalScrollbar = true;
			this.listBoxFiles.Location = new System.Drawing.Point(104, 36);
			this.listBoxFiles.Name = "listBoxFiles";
			this.listBoxFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxFiles.Size = new System.Drawing.Size(256, 108);
			this.listBoxFiles.TabIndex = 2;
			// 
			// buttonAddFiles
			// 
			this.buttonAddFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddFiles.Location = new System.Drawing.Point(368, 36);
			this.buttonAddFiles.Name = "buttonAddFiles";
			this.buttonAddFiles.Size = new System.Drawing.Size(80, 24);
			this.buttonAddFiles.TabIndex = 3;
			this.buttonAddFiles.Text = "Add...";
			this.buttonAddFiles.Click += new System.EventHandler(this.buttonAddFiles_Click);
			// 
			// buttonRemoveFile
			// 
			this.buttonRemoveFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRemoveFile.Location = new System.Drawing.Point(368, 66);
			this.buttonRemoveFile.Name = "buttonRemoveFile";
			this.buttonRemoveFile.Size = new System.Drawing.Size(80, 24);
			this.buttonRemoveFile.TabIndex = 4;
			this.buttonRemoveFile.Text = "Remove";
			this.buttonRemoveFile.Click += new System.EventHandler(this.buttonRemoveFile_Click);
			// 
			// buttonDefaultFiles
			// 
			this.buttonDefaultFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDefaultFiles.Location = new System.Drawing.Point(368, 96);
			this.buttonDefaultFiles.Name = "buttonDefaultFiles";
			this.buttonDefaultFiles.Size = new System.Drawing.Size(80, 24);
			this.buttonDefaultFiles.TabIndex = 5;
			this.buttonDefaultFiles.Text = "Defaults";
			this.buttonDefaultFiles.Click += new System.EventHandler(this.buttonDefaultFiles_Click);
			// 
			// labelFTPDirectory
			// 
			this.labelFTPDirectory.Location = new System.Drawing.Point(8, 155);
			this.labelFTPDirectory.Name = "labelFTPDirectory";
			this.labelFTPDirectory.Size = new System.Drawing.Size(88, 16);
			this.labelFTPDirectory.Text = "FTP Folder:";
			// 
			// textBoxFTPDirectory
			// 
			this.textBoxFTPDirectory.Location = new System.Drawing.Point(104, 152);
			this.textBoxFTPDirectory.Name = "textBoxFTPDirectory";
			this.textBoxFTPDirectory.Size = new System.Drawing.Size(344, 20);
			this.textBoxFTPDirectory.TabIndex = 6;
			// 
			// checkBoxUseDotNet
			// 
			this.checkBoxUseDotNet.Location = new System.Drawing.Point(8, 180);
			this.checkBoxUseDotNet.Name = "checkBoxUseDotNet";
			this.checkBoxUseDotNet.Size = new System.Drawing.Size(440, 20);
			this.checkBoxUseDotNet.TabIndex = 7;
			this.checkBoxUseDotNet.Text = "Back up the program's SQL Server database instead of its files";
			this.checkBoxUseDotNet.CheckedChanged += new System.EventHandler(this.checkBoxUseDotNet_CheckedChanged);
			// 
			// groupBoxDatabase
			// 
			this.groupBoxDatabase.Controls.Add(this.labelServer);
			this.groupBoxDatabase.Controls.Add(this.textBoxServer);
			this.groupBoxDatabase.Controls.Add(this.labelDatabase);
			this.groupBoxDatabase.Controls.Add(this.textBoxDatabase);
			this.groupBoxDatabase.Controls.Add(this.radioButtonWindowsAuth);
			this.groupBoxDatabase.Controls.Add(this.radioButtonSqlAuth);
			this.groupBoxDatabase.Controls.Add(this.labelUserName);
			this.groupBoxDatabase.Controls.Add(this.textBoxUserName);
			this.groupBoxDatabase.Controls.Add(this.labelPassword);
			this.groupBoxDatabase.Controls.Add(this.textBoxPassword);
			this.groupBoxDatabase.Controls.Add(this.labelCommonFolder);
			this.groupBoxDatabase.Controls.Add(this.textBoxCommonFolder);
			this.groupBoxDatabase.Controls.Add(this.buttonBrowseCommonFolder);
			this.groupBoxDatabase.Controls.Add(this.buttonTestConnection);
			this.groupBoxDatabase.Enabled = false;
			this.groupBoxDatabase.Location = new System.Drawing.Point(8, 204);
			this.groupBoxDatabase.Name = "groupBoxDatabase";
			this.groupBoxDatabase.Size = new System.Drawing.Size(440, 184);
			this.groupBoxDatabase.TabIndex = 8;
			this.groupBoxDatabase.TabStop = false;
			this.groupBoxDatabase.Text = "SQL Server Database";
			// 
			// labelServer
			// 
			this.labelServer.Location = new System.Drawing.Point(8, 23);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(88, 16);
			this.labelServer.Text = "Server:";
			// 
			// textBoxServer
			// 
			this.textBoxServer.Location = new System.Drawing.Point(104, 20);
			this.textBoxServer.Name = "textBoxServer";
			this.textBoxServer.Size = new System.Drawing.Size(328, 20);
			this.textBoxServer.TabIndex = 0;
			// 
			// labelDatabase
			// 
			this.labelDatabase.Location = new System.Drawing.Point(8, 47);
			this.labelDatabase.Name = "labelDatabase";
			this.labelDatabase.Size = new System.Drawing.Size(88, 16);
			this.labelDatabase.Text = "Database:";
			// 
			// textBoxDatabase
			// 
			this.textBoxDatabase.Location = new System.Drawing.Point(104, 44);
			this.textBoxDatabase.Name = "textBoxDatabase";
			this.textBoxDatabase.Size = new System.Drawing.Size(328, 20);
			this.textBoxDatabase.TabIndex = 1;
			// 
			// radioButtonWindowsAuth
			// 
			this.radioButtonWindowsAuth.Checked = true;
			this.radioButtonWindowsAuth.Location = new System.Drawing.Point(104, 68);
			this.radioButtonWindowsAuth.Name = "radioButtonWindowsAuth";
			this.radioButtonWindowsAuth.Size = new System.Drawing.Size(160, 20);
			this.radioButtonWindowsAuth.TabIndex = 2;
			this.radioButtonWindowsAuth.TabStop = true;
			this.radioButtonWindowsAuth.Text = "Windows Authentication";
			// 
			// radioButtonSqlAuth
			// 
			this.radioButtonSqlAuth.Location = new System.Drawing.Point(264, 68);
			this.radioButtonSqlAuth.Name = "radioButtonSqlAuth";
			this.radioButtonSqlAuth.Size = new System.Drawing.Size(168, 20);
			this.radioButtonSqlAuth.TabIndex = 3;
			this.radioButtonSqlAuth.Text = "SQL Server Authentication";
			this.radioButtonSqlAuth.CheckedChanged += new System.EventHandler(this.radioButtonSqlAuth_CheckedChanged);
			// 
			// labelUserName
			// 
			this.labelUserName.Location = new System.Drawing.Point(8, 95);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(88, 16);
			this.labelUserName.Text = "User Name:";
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Enabled = false;
			this.textBoxUserName.Location = new System.Drawing.Point(104, 92);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(160, 20);
			this.textBoxUserName.TabIndex = 4;
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(8, 119);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(88, 16);
			this.labelPassword.Text = "Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Enabled = false;
			this.textBoxPassword.Location = new System.Drawing.Point(104, 116);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(160, 20);
			this.textBoxPassword.TabIndex = 5;
			// 
			// labelCommonFolder
			// 
			this.labelCommonFolder.Location = new System.Drawing.Point(8, 143);
			this.labelCommonFolder.Name = "labelCommonFolder";
			this.labelCommonFolder.Size = new System.Drawing.Size(88, 16);
			this.labelCommonFolder.Text = "Common Folder:";
			// 
			// textBoxCommonFolder
			// 
			this.textBoxCommonFolder.Location = new System.Drawing.Point(104, 140);
			this.textBoxCommonFolder.Name = "textBoxCommonFolder";
			this.textBoxCommonFolder.Size = new System.Drawing.Size(288, 20);
			this.textBoxCommonFolder.TabIndex = 6;
			// 
			// buttonBrowseCommonFolder
			// 
			this.buttonBrowseCommonFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonBrowseCommonFolder.Location = new System.Drawing.Point(400, 139);
			this.buttonBrowseCommonFolder.Name = "buttonBrowseCommonFolder";
			this.buttonBrowseCommonFolder.Size = new System.Drawing.Size(32, 22);
			this.buttonBrowseCommonFolder.TabIndex = 7;
			this.buttonBrowseCommonFolder.Text = "...";
			this.buttonBrowseCommonFolder.Click += new System.EventHandler(this.buttonBrowseCommonFolder_Click);
			// 
			// buttonTestConnection
			// 
			this.buttonTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTestConnection.Location = new System.Drawing.Point(312, 92);
			this.buttonTestConnection.Name = "buttonTestConnection";
			this.buttonTestConnection.Size = new System.Drawing.Size(120, 24);
			this.buttonTestConnection.TabIndex = 8;
			this.buttonTestConnection.Text = "Test Connection";
			this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOk.Location = new System.Drawing.Point(288, 396);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 24);
			this.buttonOk.TabIndex = 9;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.Location = new System.Drawing.Point(373, 396);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			// 
			// Setup
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(456, 428);
			this.Controls.Add(this.labelLocalFolder);
			this.Controls.Add(this.textBoxLocalFolder);
			this.Controls.Add(this.buttonBrowseLocalFolder);
			this.Controls.Add(this.labelFiles);
			this.Controls.Add(this.listBoxFiles);
			this.Controls.Add(this.buttonAddFiles);
			this.Controls.Add(this.buttonRemoveFile);
			this.Controls.Add(this.buttonDefaultFiles);
			this.Controls.Add(this.labelFTPDirectory);
			this.Controls.Add(this.textBoxFTPDirectory);
			this.Controls.Add(this.checkBoxUseDotNet);
			this.Controls.Add(this.groupBoxDatabase);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Setup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set up Program";
			this.Load += new System.EventHandler(this.Setup_Load);
			this.groupBoxDatabase.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Setup_Load(object sender, System.EventArgs e)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = this.connectionString;
			try
			{
				conn.Open();

				OleDbCommand command = new OleDbCommand("SELECT * FROM App WHERE AppID=? AND UnitID=?", conn);
				command.Parameters.AddWithValue("@AppID", this.appID);
				command.Parameters.AddWithValue("@UnitID", this.unitID);
				OleDbDataReader reader = command.ExecuteReader();
				// If no row matches, every field stays empty. OK then updates no App row but still
				// replaces the File rows.
				if(reader.Read())
				{
					this.Text = "Set up " + GetText(reader, "AppName");
					this.textBoxLocalFolder.Text = GetText(reader, "LocalFileDirectory");
					this.textBoxFTPDirectory.Text = GetText(reader, "FTPDirectory");
					// Convert.ToString gives "True" or "False" for a boolean column, and NULL
					// gives "". Setting Checked to true raises CheckedChanged, which enables the
					// database group and disables the file controls.
					this.checkBoxUseDotNet.Checked = GetText(reader, "UseDotNet").Equals("True", StringComparison.InvariantCultureIgnoreCase);
					this.textBoxServer.Text = GetText(reader, "ServerName");
					this.textBoxDatabase.Text = GetText(reader, "DatabaseName");
					// AuthType 0 is Windows authentication, as in Tools.GetSQLDBConnectionString.
					this.radioButtonSqlAuth.Checked = GetText(reader, "AuthType").Length > 0 && GetText(reader, "AuthType") != "0";
					this.textBoxUserName.Text = GetText(reader, "UserName");
					// An empty stored password comes back as "" without being decrypted.
					this.textBoxPassword.Text = Tools.DecryptPassword(GetText(reader, "Password"));
					this.textBoxCommonFolder.Text = GetText(reader, "CommonFolder");
				}
				reader.Close();

				command = new OleDbCommand("SELECT LocalPath FROM [File] WHERE AppID=? AND UnitID=?", conn);
				command.Parameters.AddWithValue("@AppID", this.appID);
				command.Parameters.AddWithValue("@UnitID", this.unitID);
				reader = command.ExecuteReader();
				while(reader.Read())
				{
					// Rows with a NULL LocalPath are skipped, so saving drops them.
					if(!reader.IsDBNull(0))
					{
						this.listBoxFiles.Items.Add(reader.GetString(0));
					}
				}
				reader.Close();
			}
			catch(Exception ex)
			{
				MainForm.HandleException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Never returns null: DBNull becomes "", so callers can call Equals or Length directly.
		/// </summary>
		private static string GetText(OleDbDataReader reader, string column)
		{
			object value = reader[column];
			return value == DBNull.Value ? "" : Convert.ToString(value);
		}

		/// <summary>
		/// The App row is updated first, then the File rows are replaced by the list shown.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = this.connectionString;
			try
			{
				conn.Open();

				// OleDb binds ? parameters by position, not by name. The AddWithValue calls must
				// follow the order of the ? marks.
				OleDbCommand command = new OleDbCommand("UPDATE App SET LocalFileDirectory=?, FTPDirectory=?, UseDotNet=?, ServerName=?, DatabaseName=?, AuthType=?, UserName=?, [Password]=?, CommonFolder=? WHERE AppID=? AND UnitID=?", conn);
				command.Parameters.AddWithValue("@LocalFileDirectory", this.textBoxLocalFolder.Text);
				command.Parameters.AddWithValue("@FTPDirectory", this.textBoxFTPDirectory.Text);
				command.Parameters.AddWithValue("@UseDotNet", this.checkBoxUseDotNet.Checked);
				command.Parameters.AddWithValue("@ServerName", this.textBoxServer.Text);
				command.Parameters.AddWithValue("@DatabaseName", this.textBoxDatabase.Text);
				// Windows authentication is written as 0 and SQL Server authentication as 1. Load
				// treats any other non-empty value as SQL Server authentication.
				command.Parameters.AddWithValue("@AuthType", this.radioButtonSqlAuth.Checked ? 1 : 0);
				command.Parameters.AddWithValue("@UserName", this.textBoxUserName.Text);
				// An empty password is stored as "", so Load shows it empty again.
				command.Parameters.AddWithValue("@Password", Tools.EncryptPassword(this.textBoxPassword.Text));
				command.Parameters.AddWithValue("@CommonFolder", this.textBoxCommonFolder.Text);
				command.Parameters.AddWithValue("@AppID", this.appID);
				command.Parameters.AddWithValue("@UnitID", this.unitID);
				command.ExecuteNonQuery();

				// The File rows are deleted before the list is inserted. An error partway through
				// leaves only the rows inserted before it.
				command = new OleDbCommand("DELETE FROM [File] WHERE AppID=? AND UnitID=?", conn);
				command.Parameters.AddWithValue("@AppID", this.appID);
				command.Parameters.AddWithValue("@UnitID", this.unitID);
				command.ExecuteNonQuery();

				// The list is saved even when UseDotNet is checked, because disabling the list
				// does not clear it.
				foreach(object file in this.listBoxFiles.Items)
				{
					command = new OleDbCommand("INSERT INTO [File] (AppID, UnitID, LocalPath) VALUES(?, ?, ?)", conn);
					command.Parameters.AddWithValue("@AppID", this.appID);
					command.Parameters.AddWithValue("@UnitID", this.unitID);
					command.Parameters.AddWithValue("@LocalPath", file.ToString());
					command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				MainForm.HandleException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		private void checkBoxUseDotNet_CheckedChanged(object sender, System.EventArgs e)
		{
			// A .NET program sends its database backup, so the file list is not used.
			this.groupBoxDatabase.Enabled = this.checkBoxUseDotNet.Checked;
			this.listBoxFiles.Enabled = !this.checkBoxUseDotNet.Checked;
			this.buttonAddFiles.Enabled = !this.checkBoxUseDotNet.Checked;
			this.buttonRemoveFile.Enabled = !this.checkBoxUseDotNet.Checked;
			this.buttonDefaultFiles.Enabled = !this.checkBoxUseDotNet.Checked;
		}

		private void radioButtonSqlAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textBoxUserName.Enabled = this.radioButtonSqlAuth.Checked;
			this.textBoxPassword.Enabled = this.radioButtonSqlAuth.Checked;
		}

		/// <summary>
		/// Replaces the list with the program's default files in the local folder.
		/// </summary>
		private void buttonDefaultFiles_Click(object sender, System.EventArgs e)
		{
			// A null list leaves the current list unchanged.
			System.Collections.Generic.List<string> defaultFiles = DefaultFiles.GetDefaultFileList(this.appID);
			if(defaultFiles == null)
			{
				MessageBox.Show("There is no default file list for this program.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			this.listBoxFiles.Items.Clear();
			foreach(string file in defaultFiles)
			{
				// The folder is read when the button is clicked. For example, "C:\Data" and
				// "a.mdb" give "C:\Data\a.mdb". An empty folder leaves just the file name.
				this.listBoxFiles.Items.Add(Path.Combine(this.textBoxLocalFolder.Text, file));
			}
		}

		private void buttonAddFiles_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = true;
			dialog.InitialDirectory = this.textBoxLocalFolder.Text;
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				foreach(string file in dialog.FileNames)
				{
					// The comparison is exact, so the same path in different case is added twice.
					if(!this.listBoxFiles.Items.Contains(file))
					{
						this.listBoxFiles.Items.Add(file);
					}
				}
			}
		}

		private void buttonRemoveFile_Click(object sender, System.EventArgs e)
		{
			// The first selected item is removed each time. Removing items inside a foreach over
			// SelectedItems would change the collection while it is being enumerated.
			while(this.listBoxFiles.SelectedItems.Count > 0)
			{
				this.listBoxFiles.Items.Remove(this.listBoxFiles.SelectedItems[0]);
			}
		}

		private void buttonBrowseLocalFolder_Click(object sender, System.EventArgs e)
		{
			BrowseFolder(this.textBoxLocalFolder);
		}

		private void buttonBrowseCommonFolder_Click(object sender, System.EventArgs e)
		{
			BrowseFolder(this.textBoxCommonFolder);
		}

		private void BrowseFolder(TextBox folderTextBox)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			// Cancel leaves the text box unchanged.
			dialog.SelectedPath = folderTextBox.Text;
			if(dialog.ShowDialog(this) == DialogResult.OK)
			{
				folderTextBox.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Opens the program's database with the values entered, the way the service's backup
		/// reaches it.
		/// </summary>
		private void buttonTestConnection_Click(object sender, System.EventArgs e)
		{
			// This uses the values as typed and the plain password, not what is saved. Nothing is
			// stored by the test.
			string sqlConnectionString = Tools.GetSQLDBConnectionString(this.appID, this.textBoxServer.Text, this.textBoxDatabase.Text, this.radioButtonSqlAuth.Checked ? 1 : 0, this.textBoxUserName.Text, this.textBoxPassword.Text);
			try
			{
				// The connection is disposed right after opening, so the test holds no connection.
				using(SqlConnection sqlConnection = new SqlConnection(sqlConnectionString))
				{
					sqlConnection.Open();
				}
				MessageBox.Show("Connection succeeded.", "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Could not connect to the database.\n\n" + ex.Message, "Test Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
