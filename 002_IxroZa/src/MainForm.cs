/*
 * Runs a desktop control panel for a per-unit Windows service, keeping its settings in a Jet OLE
 * DB database named FTPDB.mdb. On load it checks for the file, migrates the schema, picks the
 * current unit, shows the service state and lists the unit's active applications with their
 * schedules. To send or test, the form writes request rows such as RunTest, SendAll or
 * SendSingleApp into Settings, then starts or restarts the service with the unit ID as its start
 * argument. A half-second timer polls StatusClient and marks finished applications as done. The
 * fields unitID, serviceName and connectionString tie these steps together.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceProcess;
using Microsoft.Win32;

namespace IxroZa
{
	/// <summary>
	/// Holds every query, migration and service-control call of the panel. Each database method
	/// opens and closes its own OleDbConnection built from connectionString, so no connection stays
	/// open between calls.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ButtonSchedule;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader Frequency;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button ButtonSetup;
		private System.Windows.Forms.ListView ListViewPrograms;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem8;
		/// <summary>
		/// Jet connection string for FTPDB.mdb under workingPath. It is also passed to the
		/// Schedule, Setup, FTPSetup, SetActiveServices and Unit dialogs, so they all work on the
		/// same file.
		/// </summary>
		public string connectionString;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.Button updateServiceStatus;
		/// <summary>
		/// userName, password and url come from the first FTPLogin row with Default=No; see
		/// LoadNamePasswordURL.
		/// </summary>
		private string userName;
		private string password;
		private string url;
		/// <summary>
		/// Windows service name for the current unit. Unit 1 uses the plain name and any other unit
		/// adds " - " and its ID, for example unit 3 gives the name with " - 3" appended.
		/// </summary>
		private string serviceName;
		private System.Windows.Forms.StatusBarPanel statusBarPanelView;
		private System.Windows.Forms.StatusBarPanel statusBarPanelFiller;
		private System.Windows.Forms.StatusBarPanel statusBarPanelDate;
		/// <summary>
		/// Fires every 500 ms. Because SynchronizingObject is the form, Elapsed runs on the UI
		/// thread and may touch controls directly.
		/// </summary>
		private System.Timers.Timer FTPStatus;
		private System.Windows.Forms.ColumnHeader status;
		private System.Windows.Forms.ContextMenu listMenu;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox unitsCombo;
		/// <summary>
		/// Current unit ID, 1 until LoadCurrentUnit or a combo selection changes it. It filters the
		/// App and Schedule queries, is the service start argument and is the key for every
		/// StatusClient call.
		/// </summary>
		private int unitID = 1;
		private string unitName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.StatusBarPanel statusBarPanelFTP;
        private string workingPath;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds one status connection per unit. PopulateUnitsCombo opens them, and the send and
        /// toggle handlers reopen the current unit's connection when IsConnected reports false.
        /// </summary>
        private StatusClient statusClient = new StatusClient();
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Button buttonSendAllNow;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Collections.Generic.List<int> activeApplications = new System.Collections.Generic.List<int>();

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		    // Returns the folder that holds FTPDB.mdb. The connection string is built from it on
		    // the next line, before any database call.
		    this.workingPath = Tools.CheckSetRegEntry();
			connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + this.workingPath + "\\FTPDB.mdb";
		}

		private void CheckSetZipFileLocation()
		{
			// Reads the ZipLocation setting and, when it is missing, NULL or empty, stores the
			// system temp folder in its place.
			string zipFileLocation = null;
			OleDbConnection PMSconn = new OleDbConnection();
			PMSconn.ConnectionString = this.connectionString;

			try
			{
				PMSconn.Open();

				string sql = "SELECT SettingValue FROM Settings WHERE Setting='ZipLocation'";
				OleDbCommand command = new OleDbCommand(sql,PMSconn);
				OleDbDataReader reader = command.ExecuteReader();
				// When no ZipLocation row exists, Read returns false and zipFileLocation stays
				// null. The UPDATE below then matches no row, so the table is left unchanged.
				if(reader.Read())
				{
					if (reader.IsDBNull(0)) 
					{
						zipFileLocation = null;
					}
					else 
					{
						zipFileLocation = reader.GetString(0);
					}
				}

				reader.Close();

				// Both a NULL value and an empty string take this branch, and the setting becomes
				// the path from GetTempPath.
				if(zipFileLocation == null || zipFileLocation.Length <= 0)
				{
					string tempFolder = System.IO.Path.GetTempPath();

					sql = "UPDATE Settings SET SettingValue=? WHERE Setting='ZipLocation'";
					command = new OleDbCommand(sql,PMSconn);
					// OLE DB binds parameters by position, not by name, so this value fills the
					// single ? in the statement.
					command.Parameters.AddWithValue("@SettingValue", tempFolder);
					command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				// Errors are shown and logged, and the finally block still closes the connection.
				HandleException(ex);
			}
			finally 
			{
				PMSconn.Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.ButtonSchedule = new System.Windows.Forms.Button();
			this.ListViewPrograms = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.Frequency = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.status = new System.Windows.Forms.ColumnHeader();
			this.listMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.ButtonSetup = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanelView = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelFTP = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelFiller = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelDate = new System.Windows.Forms.StatusBarPanel();
			this.updateServiceStatus = new System.Windows.Forms.Button();
			this.FTPStatus = new System.Timers.Timer();
			this.unitsCombo = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSendAllNow = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFTP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFiller)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FTPStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonSchedule
			// 
			this.ButtonSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ButtonSchedule.Location = new System.Drawing.Point(529, 232);
			this.ButtonSchedule.Name = "ButtonSchedule";
			this.ButtonSchedule.Size = new System.Drawing.Size(136, 24);
			this.ButtonSchedule.TabIndex = 4;
			this.ButtonSchedule.Text = "Scheduling for Selected";
			this.ButtonSchedule.Click += new System.EventHandler(this.ButtonSchedule_Click);
			// 
			// ListViewPrograms
			// 
			this.ListViewPrograms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ListViewPrograms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1,
																								this.Frequency,
																								this.columnHeader3,
																								this.columnHeader2,
																								this.status});
			this.ListViewPrograms.ContextMenu = this.listMenu;
			this.ListViewPrograms.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.ListViewPrograms.FullRowSelect = true;
			this.ListViewPrograms.GridLines = true;
			this.ListViewPrograms.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ListViewPrograms.HideSelection = false;
			this.ListViewPrograms.Location = new System.Drawing.Point(8, 40);
			this.ListViewPrograms.MultiSelect = false;
			this.ListViewPrograms.Name = "ListViewPrograms";
			this.ListViewPrograms.Size = new System.Drawing.Size(712, 192);
			this.ListViewPrograms.TabIndex = 0;
			this.ListViewPrograms.UseCompatibleStateImageBehavior = false;
			this.ListViewPrograms.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Program";
			this.columnHeader1.Width = 133;
			// 
			// Frequency
			// 
			this.Frequency.Text = "Frequency";
			this.Frequency.Width = 64;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Next Scheduled FTP";
			this.columnHeader3.Width = 135;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Last FTP Date/Time";
			this.columnHeader2.Width = 140;
			// 
			// status
			// 
			this.status.Text = "FTP Status";
			this.status.Width = 219;
			// 
			// listMenu
			// 
			this.listMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem10,
																					 this.menuItem9,
																					 this.menuItem13,
																					 this.menuItem12});
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 0;
			this.menuItem10.Text = "Scheduling For This Application";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.Text = "Setup This Application";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 2;
			this.menuItem13.Text = "-";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 3;
			this.menuItem12.Text = "Send This Application Now";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// ButtonSetup
			// 
			this.ButtonSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ButtonSetup.Location = new System.Drawing.Point(389, 232);
			this.ButtonSetup.Name = "ButtonSetup";
			this.ButtonSetup.Size = new System.Drawing.Size(112, 24);
			this.ButtonSetup.TabIndex = 3;
			this.ButtonSetup.Text = "Setup Selected";
			this.ButtonSetup.Click += new System.EventHandler(this.ButtonSetup_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem3,
																					  this.menuItem5,
																					  this.menuItem2});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem4});
			this.menuItem3.Text = "&File";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "&Exit";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem6,
																					  this.menuItem8});
			this.menuItem5.Text = "&Setup";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Test FTP Connection";
			this.menuItem1.Click += new System.EventHandler(this.testFTP_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "&Settings";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "Select &Active Programs";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem11,
																					  this.menuItem7});
			this.menuItem2.Text = "&Help";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 0;
			this.menuItem11.Text = "&Download Latest Version";
			this.menuItem11.Visible = false;
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "&Version";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// statusBar1
			// 
            this.statusBar1.Location = new System.Drawing.Point(0, 261);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanelView,
																						  this.statusBarPanelFTP,
																						  this.statusBarPanelFiller,
																						  this.statusBarPanelDate});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(722, 22);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 4;
			// 
			// statusBarPanelView
			// 
			this.statusBarPanelView.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelView.MinWidth = 150;
			this.statusBarPanelView.Name = "statusBarPanelView";
			this.statusBarPanelView.Text = "Service Status";
			this.statusBarPanelView.Width = 150;
			// 
			// statusBarPanelFTP
			// 
			this.statusBarPanelFTP.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelFTP.MinWidth = 200;
			this.statusBarPanelFTP.Name = "statusBarPanelFTP";
			this.statusBarPanelFTP.Width = 200;
			// 
			// statusBarPanelFiller
			// 
			this.statusBarPanelFiller.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelFiller.Name = "statusBarPanelFiller";
			this.statusBarPanelFiller.Width = 222;
			// 
			// statusBarPanelDate
			// 
			this.statusBarPanelDate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelDate.MinWidth = 150;
			this.statusBarPanelDate.Name = "statusBarPanelDate";
			this.statusBarPanelDate.Width = 150;
			// 
			// updateServiceStatus
			// 
			this.updateServiceStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.updateServiceStatus.Location = new System.Drawing.Point(8, 232);
			this.updateServiceStatus.Name = "updateServiceStatus";
			this.updateServiceStatus.Size = new System.Drawing.Size(128, 24);
			this.updateServiceStatus.TabIndex = 1;
			this.updateServiceStatus.Text = "Start Windows Service";
			this.updateServiceStatus.Click += new System.EventHandler(this.updateServiceStatus_Click);
			// 
			// FTPStatus
			// 
			this.FTPStatus.Interval = 500;
			this.FTPStatus.SynchronizingObject = this;
			this.FTPStatus.Elapsed += new System.Timers.ElapsedEventHandler(this.FTPStatus_Elapsed);
			// 
			// unitsCombo
			// 
			this.unitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unitsCombo.Location = new System.Drawing.Point(96, 9);
			this.unitsCombo.Name = "unitsCombo";
			this.unitsCombo.Size = new System.Drawing.Size(200, 21);
			this.unitsCombo.TabIndex = 5;
			this.unitsCombo.SelectedIndexChanged += new System.EventHandler(this.unitsCombo_SelectedIndexChanged);
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(304, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "Manage Units";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Current Unit:";
			// 
			// buttonSendAllNow
			// 
			this.buttonSendAllNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSendAllNow.Location = new System.Drawing.Point(163, 232);
			this.buttonSendAllNow.Name = "buttonSendAllNow";
			this.buttonSendAllNow.Size = new System.Drawing.Size(110, 24);
			this.buttonSendAllNow.TabIndex = 8;
			this.buttonSendAllNow.Text = "Send All Now";
			this.buttonSendAllNow.Click += new System.EventHandler(this.buttonSendAllNow_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(722, 283);
			this.Controls.Add(this.buttonSendAllNow);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.unitsCombo);
			this.Controls.Add(this.updateServiceStatus);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.ButtonSetup);
			this.Controls.Add(this.ListViewPrograms);
			this.Controls.Add(this.ButtonSchedule);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Auto FTP Client for JALTARO Online Systems";
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFTP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFiller)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FTPStatus)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Central error sink for every catch block in the form. It shows the message and stack
		/// trace unless the message starts with the Jet text tested here, and it always writes them
		/// to the console. Callers carry on after it returns, so a failed step does not stop the
		/// next one.
		/// </summary>
		public static void HandleException(Exception ex)
		{
			if(!ex.Message.StartsWith("The database has been placed in a state by user"))
			{
				MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
			}

			Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Only a "/u=" argument matters. If several are given, the last one wins. For example
			// "/u=true" yields "true", which Trim and ToUpper turn into "TRUE".
			string unInstallEverythingSetting = "";
			for(int n=0; n<args.Length; n++)
			{
				if(args[n].StartsWith("/u=")) 
				{
					unInstallEverythingSetting = args[n].Substring(3);
				}
			}
			// Uninstall mode never opens the main form. After the prompt, whether the answer is
			// Yes or No, the process exits.
			if(unInstallEverythingSetting.Trim().ToUpper().Equals("TRUE"))
			{
				if(System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Do you want to remove any installed Windows Services, Registry Keys, and Settings Files?  This may take several minutes to complete.","Uninstall", MessageBoxButtons.YesNo))
				{
					// The uninstall path builds the same connection string as the constructor, so
					// it works on the same database file.
					string workingPath = Tools.CheckSetRegEntry();
					string connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + workingPath + "\\FTPDB.mdb";
					Tools.UninstallEverything(workingPath, connString);
				}
				Application.Exit();
				return;
			}

			// Any other argument list, including an empty one, runs the form normally.
			Application.Run(new MainForm());
		}

		/// <summary>
		/// The order below matters. UpdateDB must migrate the schema before any query relies on the
		/// Unit table or the UnitID columns. The units combo is filled before LoadCurrentUnit sets
		/// its Text, so the name can match an item. serviceName is set before UpdateServiceStatus
		/// reads it. The timer starts last, once the list has rows to poll.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Without the database file the application closes instead of showing an empty form.
			if(CheckForDBFile())
			{
				UpdateDB();
				CheckSetZipFileLocation();

				serviceName = "JALTARO FTP Client";
				PopulateUnitsCombo();

				LoadCurrentUnit();
				UpdateServiceStatus();
				LoadNamePasswordURL();
				RefreshList();
				FTPStatus.Enabled = true;
				FTPStatus.Start();
			}
			else
			{
				Application.Exit();
			}	
		}

		/// <summary>
		/// Restores the unit chosen in an earlier session from the CurrentUnit setting. It falls
		/// back to unit 1 ("Default") when the row is missing or NULL.
		/// </summary>
		private void LoadCurrentUnit()
		{
			OleDbConnection PMSconn = new OleDbConnection();
			PMSconn.ConnectionString = this.connectionString;

			try
			{
				PMSconn.Open();

				string sql = "SELECT SettingValue FROM Settings WHERE Setting='CurrentUnit'";
				OleDbCommand command = new OleDbCommand(sql,PMSconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(!reader.HasRows)
				{
					this.unitID = 1;
					this.unitsCombo.Text = "Default";
				}
				else if(reader.Read())
				{
					if (reader.IsDBNull(0)) 
					{
						this.unitID = 1;
						this.unitsCombo.Text="Default";
					}
					else 
					{
						// The setting is stored as text, for example '2', so it is read as a
						// string and converted. A non-numeric value throws, goes to
						// HandleException and leaves unitID at its previous value.
						this.unitID = Convert.ToInt32(reader.GetString(0));
						this.unitsCombo.Text=GetUnitName(this.unitID);
					}
				}

				reader.Close();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				PMSconn.Close();
			}

			// Runs even after an error, so the combo always shows the name for whatever unitID
			// ended up as. On a DropDownList combo, setting Text to an item's text selects that
			// item, which can raise SelectedIndexChanged and rerun the unit switch logic.
			this.unitsCombo.Text=GetUnitName(this.unitID);
		}

		private bool CheckForDBFile()
		{
			// The check looks for FTPDB.mdb in the process's current directory. It stops the timer
			// and reports the full path it tried.
			if(!File.Exists("FTPDB.mdb"))
			{
				FTPStatus.Stop();
				MessageBox.Show("Cannot find " + Directory.GetCurrentDirectory() + "\\FTPDB.mdb");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Brings an older FTPDB.mdb up to the current schema in steps that check before they
		/// change anything. Each step either tests for a row, table or column and then adds it, or
		/// adds per-unit rows. Running it on an already migrated file only repeats the checks, plus
		/// the final FTPLogin delete.
		/// </summary>
		private void UpdateDB()
		{
			// Update DB
			bool UpdateRequired = false;

			OleDbConnection PMSconn = new OleDbConnection();
			PMSconn.ConnectionString = this.connectionString;

			try
			{
				PMSconn.Open();

				// The Assessing Sketches application is detected by name. The App row and its
				// Schedule row (Weekly, 5:30 PM, Friday) are added only when no row has that name.
				string sql = "SELECT AppName FROM App WHERE AppName='Assessing Sketches'";
				OleDbCommand command = new OleDbCommand(sql,PMSconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(!reader.HasRows)
				{
					UpdateRequired = true;
				}

				reader.Close();
			}
			catch(Exception err)
			{
				HandleException(err);
			}		
			finally 
			{
				PMSconn.Close();
			}

			if(UpdateRequired)
			{
				OleDbConnection AppConnection = new OleDbConnection();
				AppConnection.ConnectionString = this.connectionString;

				try
				{
					AppConnection.Open();

					// This insert and the PREA insert below give no UnitID. When the unit
					// conversion runs later in this same call, these rows are copied into the new
					// App table with UnitID 1.
					string sql = "INSERT INTO App (AppID, AppName, LocalFileDirectory, FileName, Attachments) VALUES(10, 'Assessing Sketches', 'C:\\EQUALW\\SKETCHES', 'EQUALWS', YES)";
					OleDbCommand command = new OleDbCommand(sql,AppConnection);
					command.ExecuteNonQuery();
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					AppConnection.Close();
				}

				OleDbConnection ScheduleConnection = new OleDbConnection();
				ScheduleConnection.ConnectionString = this.connectionString;

				try
				{
					ScheduleConnection.Open();

					string sql = "INSERT INTO Schedule (AppID, Frequency, TimeOfDay, Every, WeekWhichDays, MonthWhichDay) VALUES(10, 'Weekly', '5:30:00 PM', 1, ' Fri', 1)";
					OleDbCommand command = new OleDbCommand(sql,ScheduleConnection);
					command.ExecuteNonQuery();
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					ScheduleConnection.Close();
				}
			}
			//check if PREA need to add
			bool UpdatePREARequired = false;

			OleDbConnection PREAconn = new OleDbConnection();
			PREAconn.ConnectionString = this.connectionString;

			try
			{
				PREAconn.Open();

				// PREA (AppID 11) follows the same pattern as AppID 10: a name check, then an App
				// row and a default weekly Schedule row.
				string sql = "SELECT AppName FROM App WHERE AppName='PREA'";
				OleDbCommand command = new OleDbCommand(sql,PREAconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(!reader.HasRows)
				{
					UpdatePREARequired = true;
				}

				reader.Close();
			}
			catch(Exception err)
			{
				HandleException(err);
			}		
			finally 
			{
				PREAconn.Close();
			}

			if(UpdatePREARequired)
			{
				OleDbConnection AppConnection = new OleDbConnection();
				AppConnection.ConnectionString = this.connectionString;

				try
				{
					AppConnection.Open();

					string sql = "INSERT INTO App (AppID, AppName, LocalFileDirectory, FileName, Attachments) VALUES(11, 'PREA', 'C:\\EQPREA', 'EQPREA', NO)";
					OleDbCommand command = new OleDbCommand(sql,AppConnection);
					command.ExecuteNonQuery();
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					AppConnection.Close();
				}

				OleDbConnection ScheduleConnection = new OleDbConnection();
				ScheduleConnection.ConnectionString = this.connectionString;

				try
				{
					ScheduleConnection.Open();

					string sql = "INSERT INTO Schedule (AppID, Frequency, TimeOfDay, Every, WeekWhichDays, MonthWhichDay) VALUES(11, 'Weekly', '5:30:00 PM', 1, ' Fri', 1)";
					OleDbCommand command = new OleDbCommand(sql,ScheduleConnection);
					command.ExecuteNonQuery();
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					ScheduleConnection.Close();
				}
			}

			//check if DLPP need to add
			bool UpdateDLPPRequired = false;

			OleDbConnection DLPPconn = new OleDbConnection();
			DLPPconn.ConnectionString = this.connectionString;

			try
			{
				DLPPconn.Open();

				// Applications 12, 13 and 14 are detected by AppID, not by name. Their flags are
				// computed here, before the unit conversion, and acted on after it, so the
				// per-unit inserts see the final Unit table.
				string sql = "SELECT AppName FROM App WHERE AppID=12";
				OleDbCommand command = new OleDbCommand(sql,DLPPconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(!reader.HasRows)
				{
					UpdateDLPPRequired = true;
				}

				reader.Close();
			}
			catch(Exception err)
			{
				HandleException(err);
			}		
			finally 
			{
				DLPPconn.Close();
			}

			//check if ADMIN needs to add
			bool UpdateAdminRequired = false;

			OleDbConnection Adminconn = new OleDbConnection();
			Adminconn.ConnectionString = this.connectionString;

			try
			{
				Adminconn.Open();

				string sql = "SELECT AppName FROM App WHERE AppID=13";
				OleDbCommand command = new OleDbCommand(sql,Adminconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(!reader.HasRows)
				{
					UpdateAdminRequired = true;
				}

				reader.Close();
			}
			catch(Exception err)
			{
				HandleException(err);
			}		
			finally 
			{
				Adminconn.Close();
			}

			//check if Cemetery Management needs to add
			bool UpdateCMRequired = false;

			OleDbConnection CMconn = new OleDbConnection();
			CMconn.ConnectionString = this.connectionString;

			try
			{
				CMconn.Open();

				string sql = "SELECT AppName FROM App WHERE AppID=14";
				OleDbCommand command = new OleDbCommand(sql,CMconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(!reader.HasRows)
				{
					UpdateCMRequired = true;
				}

				reader.Close();
			}
			catch(Exception err)
			{
				HandleException(err);
			}		
			finally 
			{
				CMconn.Close();
			}

			//check if need to create unit tables and default unit
			bool UpdateDBRequired = false;

			OleDbConnection UnitConn = new OleDbConnection();
			UnitConn.ConnectionString = this.connectionString;

			try
			{
				UnitConn.Open();

				// Decides whether the database predates units. Only an exception, meaning the Unit
				// table does not exist, sets UpdateDBRequired. An existing but empty Unit table
				// leaves it false.
				string sql = "SELECT * FROM Unit";
				OleDbCommand command = new OleDbCommand(sql,UnitConn);
				OleDbDataReader reader = command.ExecuteReader();
				
				if(reader.HasRows)
				{
					UpdateDBRequired = false;
				}
				reader.Close();
			}
			catch(Exception err)
			{
				// The missing table is the expected case here, so the error is not shown to the
				// user.
				UpdateDBRequired = true;
			}
			finally 
			{
				UnitConn.Close();
			}

			if(UpdateDBRequired)
			{
				//create unit table and Default unit
				NonQuery("CREATE TABLE Unit (UnitID COUNTER, UnitName Text)");
				// The COUNTER column numbers the first row 1. That is why unit 1 is treated as
				// "Default" everywhere else.
				NonQuery("INSERT INTO Unit (UnitName) VALUES ('Default')");

				//create new file app table, after first saving off app settings
				Hashtable ht_active = new Hashtable(); 
				// Each Hashtable maps an old AppID to one column's value. This lets the App table
				// be dropped and rebuilt with the values carried over.
				Hashtable ht_ftpDir = new Hashtable(); 
				Hashtable ht_localDir = new Hashtable(); 
				Hashtable ht_status = new Hashtable(); 
				Hashtable ht_appName = new Hashtable(); 
				Hashtable ht_fileName = new Hashtable(); 
				Hashtable ht_lastModified = new Hashtable(); 

				OleDbConnection UnitConn2 = new OleDbConnection();
				UnitConn2.ConnectionString = this.connectionString;

				try
				{
					UnitConn2.Open();

					string sql = "SELECT * FROM App";
					OleDbCommand command = new OleDbCommand(sql,UnitConn2);
					OleDbDataReader reader = command.ExecuteReader();
				
					// Rows with a NULL AppID are stored under key -1, so they share a slot with a
					// real AppID -1 row, and the last one read wins.
					while(reader.HasRows && reader.Read())
					{
						int appID = -1;
						if (!reader.IsDBNull(reader.GetOrdinal("AppID")))
						{
							appID = Convert.ToInt32(reader["AppID"]);
						}

						if (!reader.IsDBNull(reader.GetOrdinal("Active")))
						{
							ht_active[appID] = Convert.ToString(reader["Active"]);
						}
						else
						{
							// A NULL Active value becomes "NO", which is later written unquoted
							// into the SQL as a Jet Yes/No literal.
							ht_active[appID] = "NO";
						}
					
						if (!reader.IsDBNull(reader.GetOrdinal("LocalFileDirectory")))
						{
							ht_localDir[appID] = Convert.ToString(reader["LocalFileDirectory"]);
						}
						else
						{
							ht_localDir[appID] = "";
						}

						if (!reader.IsDBNull(reader.GetOrdinal("Status")))
						{
							ht_status[appID] = Convert.ToString(reader["Status"]);
						}
						else
						{
							ht_status[appID] = "";
						}

						if (!reader.IsDBNull(reader.GetOrdinal("FTPDirectory")))
						{
							ht_ftpDir[appID] = Convert.ToString(reader["FTPDirectory"]);
						}
						else
						{
							ht_ftpDir[appID] = "";
						}

						if (!reader.IsDBNull(reader.GetOrdinal("AppName")))
						{
							ht_appName[appID] = Convert.ToString(reader["AppName"]);
						}
						else
						{
							ht_appName[appID] = "";
						}

						if (!reader.IsDBNull(reader.GetOrdinal("FileName")))
						{
							ht_fileName[appID] = Convert.ToString(reader["FileName"]);
						}
						else
						{
							ht_fileName[appID] = "";
						}

						if (!reader.IsDBNull(reader.GetOrdinal("LastModified")))
						{
							ht_lastModified[appID] = Convert.ToDateTime(reader["LastModified"]);
						}
						else
						{
							// An empty string stands in for a NULL date. The insert loop tests for
							// "" and writes the SQL literal null instead.
							ht_lastModified[appID] = "";
						}

					}
					reader.Close();
				}
				catch(Exception err)
				{
					// The old settings could not be read, so the App table is kept as it is.
					HandleException(err);
					// Returning here also skips every later step of UpdateDB in this run, though
					// the Unit table has already been created.
					return;
				}
				finally 
				{
					UnitConn2.Close();
				}

				// Drop and re-create table, populate with new default values
				NonQuery("DROP TABLE App");
				// The rebuilt App table gains ID, UnitID, Done and Attachments columns. Every
				// copied row is assigned to unit 1.
				NonQuery("CREATE TABLE App(ID COUNTER, AppID Integer, UnitID Integer, AppName Text(50), Active YESNO, FTPDirectory Text(200), LocalFileDirectory Text(200), FileName Text(200), Status Text(200), Done YESNO, Attachments YESNO, LastModified DATETIME)");
				// Copies AppIDs -1 through 11, 13 rows in all, each looked up by key in the saved
				// tables. Attachments is YES only for AppIDs 9 and 10.
				for(int n=-1; n<12; n++)
				{
					string attach = "NO";
					if(n==9 || n==10) {attach="YES";}

					string LastModified = ht_lastModified[n].ToString();
					// A saved DateTime is written as a quoted literal using its default ToString
					// form, for example '3/4/2021 5:30:00 PM'. A saved "" becomes the bare word
					// null.
					if(LastModified == "") {LastModified="null";}else{LastModified = "'" + ht_lastModified[n].ToString() + "'";}
					// AppID, Active, Attachments and LastModified are pasted into the SQL text.
					// The five text values go through ? placeholders, and NonQuery binds them in
					// argument order: name, FTP directory, local directory, file name, status.
					NonQuery("INSERT INTO App(AppID, UnitID, AppName, Active, FTPDirectory, LocalFileDirectory, FileName, Status, Done, Attachments, LastModified) VALUES (" + n + ", 1, ?, " + ht_active[n].ToString() + ", ?, ?, ?, ?, NO, " + attach + ", " + LastModified + ")",
						ht_appName[n].ToString(), ht_ftpDir[n].ToString(), ht_localDir[n].ToString(), ht_fileName[n].ToString(), ht_status[n].ToString());
				}

				// Now update the file, and schedule table with unitid = 1
				NonQuery("ALTER TABLE [File] ADD COLUMN UnitID Integer");
				// Existing File and Schedule rows all belong to the Default unit after the
				// conversion.
				NonQuery("UPDATE [File] SET UnitID=1");

				NonQuery("ALTER TABLE [Schedule] ADD COLUMN UnitID Integer");
				NonQuery("UPDATE [Schedule] SET UnitID=1");
			}

			// Create App for Delinquent Personal Property in every unit
			if(UpdateDLPPRequired)
			{
				// Adds AppID 12 to every unit. It first collects all UnitIDs, then inserts one App
				// row per unit and, on a second connection, one Schedule row per unit with the
				// same weekly Friday 5:30 PM default.
				OleDbConnection UnitConn1 = new OleDbConnection();
				UnitConn1.ConnectionString = this.connectionString;

				int unitCount = 0;
				// unitCount is declared outside the try block because the Schedule loop below
				// reuses it. If reading the units fails, unitCount stays at 0 and no Schedule rows
				// are added.
				int[] unitIDS = new int[200];

				try
				{
					UnitConn1.Open();

					string sql = "SELECT UnitID FROM Unit";
					OleDbCommand command = new OleDbCommand(sql,UnitConn1);
					OleDbDataReader reader = command.ExecuteReader();
				
					while(reader.HasRows && reader.Read())
					{
						unitIDS[unitCount] = reader.GetInt32(0);
						unitCount++;
					}
					reader.Close();

					for(int n = 0; n < unitCount; n++)
					{
						sql = "INSERT INTO App (AppID, AppName, UnitID, LocalFileDirectory, FileName, Attachments) VALUES(12, 'Delinquent Personal Property', " + unitIDS[n].ToString() + ", 'C:\\EQDLPW', 'EQDLPP', NO)";
						command = new OleDbCommand(sql,UnitConn1);
						command.ExecuteNonQuery();
					}
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					UnitConn1.Close();
				}

				OleDbConnection ScheduleConnection = new OleDbConnection();
				ScheduleConnection.ConnectionString = this.connectionString;

				try
				{
					ScheduleConnection.Open();
					for(int n = 0; n < unitCount; n++)
					{
						string sql = "INSERT INTO Schedule (AppID, Frequency, TimeOfDay, Every, WeekWhichDays, MonthWhichDay, UnitID) VALUES(12, 'Weekly', '5:30:00 PM', 1, ' Fri', 1, " + unitIDS[n].ToString() + ")";
						OleDbCommand command = new OleDbCommand(sql,ScheduleConnection);
						command.ExecuteNonQuery();
					}
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					ScheduleConnection.Close();
				}
			}

			// Create App for dotNet Admin database
			if(UpdateAdminRequired)
			{
				// The AppID 13 block repeats the per-unit pattern. Its App row has an empty local
				// directory and is created with Active=YES, unlike the other added applications.
				OleDbConnection UnitConn1 = new OleDbConnection();
				UnitConn1.ConnectionString = this.connectionString;

				int unitCount = 0;
				int[] unitIDS = new int[200];

				try
				{
					UnitConn1.Open();

					string sql = "SELECT UnitID FROM Unit";
					OleDbCommand command = new OleDbCommand(sql,UnitConn1);
					OleDbDataReader reader = command.ExecuteReader();
				
					while(reader.HasRows && reader.Read())
					{
						unitIDS[unitCount] = reader.GetInt32(0);
						unitCount++;
					}
					reader.Close();

					for(int n = 0; n < unitCount; n++)
					{
						sql = "INSERT INTO App (AppID, AppName, UnitID, LocalFileDirectory, FileName, Attachments, Active) VALUES(13, 'DotNet Admin Database', " + unitIDS[n].ToString() + ", '', 'ADMIN', NO, YES)";
						command = new OleDbCommand(sql,UnitConn1);
						command.ExecuteNonQuery();
					}
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					UnitConn1.Close();
				}

				OleDbConnection ScheduleConnection = new OleDbConnection();
				ScheduleConnection.ConnectionString = this.connectionString;

				try
				{
					ScheduleConnection.Open();
					for(int n = 0; n < unitCount; n++)
					{
						string sql = "INSERT INTO Schedule (AppID, Frequency, TimeOfDay, Every, WeekWhichDays, MonthWhichDay, UnitID) VALUES(13, 'Weekly', '5:30:00 PM', 1, ' Fri', 1, " + unitIDS[n].ToString() + ")";
						OleDbCommand command = new OleDbCommand(sql,ScheduleConnection);
						command.ExecuteNonQuery();
					}
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					ScheduleConnection.Close();
				}
			}	
			
			
			//CemetaryManagement
			if(UpdateCMRequired)
			{
				// The AppID 14 block repeats the same per-unit pattern with its own directory and
				// file name.
				OleDbConnection UnitConn1 = new OleDbConnection();
				UnitConn1.ConnectionString = this.connectionString;

				int unitCount = 0;
				int[] unitIDS = new int[200];

				try
				{
					UnitConn1.Open();

					string sql = "SELECT UnitID FROM Unit";
					OleDbCommand command = new OleDbCommand(sql,UnitConn1);
					OleDbDataReader reader = command.ExecuteReader();
				
					while(reader.HasRows && reader.Read())
					{
						unitIDS[unitCount] = reader.GetInt32(0);
						unitCount++;
					}
					reader.Close();

					for(int n = 0; n < unitCount; n++)
					{
						sql = "INSERT INTO App (AppID, AppName, UnitID, LocalFileDirectory, FileName, Attachments) VALUES(14, 'Cemetery Management', " + unitIDS[n].ToString() + ", 'C:\\EQCM', 'EQCM', NO)";
						command = new OleDbCommand(sql,UnitConn1);
						command.ExecuteNonQuery();
					}
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					UnitConn1.Close();
				}

				OleDbConnection ScheduleConnection = new OleDbConnection();
				ScheduleConnection.ConnectionString = this.connectionString;

				try
				{
					ScheduleConnection.Open();
					for(int n = 0; n < unitCount; n++)
					{
						string sql = "INSERT INTO Schedule (AppID, Frequency, TimeOfDay, Every, WeekWhichDays, MonthWhichDay, UnitID) VALUES(14, 'Weekly', '5:30:00 PM', 1, ' Fri', 1, " + unitIDS[n].ToString() + ")";
						OleDbCommand command = new OleDbCommand(sql,ScheduleConnection);
						command.ExecuteNonQuery();
					}
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					ScheduleConnection.Close();
				}
			}

			// Only the presence of the CommonFolder column is probed. If the SELECT throws, all
			// seven columns below are added, each through its own NonQuery call, so one failing
			// ALTER does not stop the rest.
			bool AddCommonFolder = false;

			OleDbConnection CommonFolderconn = new OleDbConnection();
			CommonFolderconn.ConnectionString = this.connectionString;

			try
			{
				CommonFolderconn.Open();

				string sql = "SELECT TOP 1 [CommonFolder] FROM [App]";
				OleDbCommand command = new OleDbCommand(sql,CommonFolderconn);
				command.ExecuteScalar();
				AddCommonFolder = false;
			}
			catch(Exception err)
			{
				AddCommonFolder = true;
			}		
			finally 
			{
				CommonFolderconn.Close();
				// This probe connection is disposed as well as closed, unlike the other
				// connections in this method.
				CommonFolderconn.Dispose();
			}

			//check if need to add temporary for the .net datamart
			if(AddCommonFolder)
			{
				NonQuery("ALTER TABLE [App] ADD [UseDotNet] bit");
				NonQuery("ALTER TABLE [App] ADD [ServerName] varchar(200)");
				NonQuery("ALTER TABLE [App] ADD [DatabaseName] varchar(200)");
				NonQuery("ALTER TABLE [App] ADD [AuthType] int");
				NonQuery("ALTER TABLE [App] ADD [UserName] varchar(200)");
				NonQuery("ALTER TABLE [App] ADD [Password] varchar(200)");
				NonQuery("ALTER TABLE [App] ADD [CommonFolder] varchar(200)");          
			}

			//delete default ftp login for .net application (since if it exists it will be used for everything
			NonQuery("DELETE FROM FTPLogin WHERE Default=Yes");
		}

		/// <summary>
		/// Loads the FTP credentials from the first FTPLogin row with Default=No. Any NULL among
		/// UserName, Password1 or URL makes GetString throw, and that goes to HandleException,
		/// keeping the values read before it.
		/// </summary>
		private void LoadNamePasswordURL()
		{
			OleDbConnection PMSconn = new OleDbConnection();
			PMSconn.ConnectionString = this.connectionString;

			try
			{
				PMSconn.Open();

				string sql = "SELECT * FROM FTPLogin WHERE Default=No";
				OleDbCommand command = new OleDbCommand(sql,PMSconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(reader.Read())
				{
					userName = reader.GetString(reader.GetOrdinal("UserName"));
					password = reader.GetString(reader.GetOrdinal("Password1"));
					url = reader.GetString(reader.GetOrdinal("URL"));
				}

				reader.Close();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				PMSconn.Close();
			}
		}

		/// <summary>
		/// Rebuilds the program list from the App and Schedule tables for the current unit. Status
		/// text and the selected row are carried over from the old items.
		/// </summary>
		private void RefreshList()
		{
			int selectedItemIndex = 0;
			Hashtable htStatus = new Hashtable();
			int count = 0;

			foreach(ListViewItem item in this.ListViewPrograms.Items)
			{
				// SubItems[4] is the fifth column, FTP Status: the item text plus four added
				// sub-items. Statuses are saved by AppID so text written by the timer survives the
				// rebuild.
				htStatus[Convert.ToInt32(item.Tag)] = item.SubItems[4].Text;
				if(item.Selected)
				{
					selectedItemIndex = count;
				}
				count++;
			}

			this.ListViewPrograms.Items.Clear();
			OleDbConnection PMSconn = new OleDbConnection();
			PMSconn.ConnectionString = this.connectionString;

			try
			{
				PMSconn.Open();

				// Lists only active applications that have a Schedule row for the same unit. An
				// active application without a schedule does not appear.
				string sql = "SELECT * FROM App, Schedule WHERE App.Active=Yes AND App.AppID=Schedule.AppID AND App.UnitID=" + this.unitID + " AND Schedule.UnitID=" + this.unitID;
				OleDbCommand command = new OleDbCommand(sql,PMSconn);
				OleDbDataReader reader = command.ExecuteReader();
				while(reader.Read())
				{
					// Both joined tables have an AppID column, so Jet returns it as "App.AppID"
					// and the reader must use that qualified name.
					int appID = reader.GetInt32(reader.GetOrdinal("App.AppID"));
					DateTime lastFTP = new DateTime();
					bool noLastFTP = false;

					if(!reader.IsDBNull(reader.GetOrdinal("LastFTPDT")))
					{
						lastFTP = reader.GetDateTime(reader.GetOrdinal("LastFTPDT"));
					}
					else
					{
						noLastFTP = true;
					}

					string frequency = reader.GetString(reader.GetOrdinal("Frequency"));
					DateTime timeOfDay = reader.GetDateTime(reader.GetOrdinal("TimeOfDay"));
					string weekWhichDays = reader.GetString(reader.GetOrdinal("WeekWhichDays"));
					int monthWhichDay = reader.GetInt32(reader.GetOrdinal("MonthWhichDay"));

					ListViewItem item = new ListViewItem(reader.GetString(reader.GetOrdinal("AppName")));
					item.Tag = reader.GetValue(reader.GetOrdinal("App.AppID"));

					// The Weekly frequency is displayed as "Custom". Other frequencies are shown
					// as stored.
					if (frequency == "Weekly")
					{
						item.SubItems.Add("Custom");
					}
					else
					{
						item.SubItems.Add(frequency);
					}

					// The every argument is always passed as 1 from here.
					DateTime nextFTP = CalcNextTime(appID, frequency, timeOfDay, 1, weekWhichDays, monthWhichDay);

					string strNextFTP = "";

					// CalcNextTime returns MinValue for "Never", which is shown as an empty cell.
					if(nextFTP != DateTime.MinValue)
					{
						strNextFTP = nextFTP.ToString();
					}

					item.SubItems.Add(strNextFTP);

					if(noLastFTP)
					{
						item.SubItems.Add("");
					}
					else
					{
						item.SubItems.Add(lastFTP.ToString());
					}

					if(htStatus[appID] != null)
					{
						item.SubItems.Add(htStatus[appID].ToString());
					}
					else
					{
						item.SubItems.Add(" ");
					}

					// The AppID -1 row still feeds the status table but is never listed.
					if(appID != -1)
					{
						this.ListViewPrograms.Items.Add(item);
					}
				}
				reader.Close();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				PMSconn.Close();
			}

			// The selection is restored by position, not by AppID. If the old third row (index 2)
			// is gone because only two rows remain, nothing is selected.
			if(selectedItemIndex < this.ListViewPrograms.Items.Count)
			{
				this.ListViewPrograms.Items[selectedItemIndex].Selected = true;
			}
		}

		/// <summary>
		/// Returns the next run time for a schedule. The date and time are built as month/day/year
		/// text plus timeOfDay's clock part and parsed back. An unrecognized frequency returns the
		/// current time, and "Never" returns MinValue.
		/// </summary>
		private DateTime CalcNextTime(int appID, string freq, DateTime timeOfDay, int every, string weekWhichDays, int monthWhichDay)
		{
			DateTime next = DateTime.Now;
			if(freq=="Daily")
			{
				DateTime now = DateTime.Now;
				string todayTimeSpecified = now.ToString("MM/dd/yyyy") + " " + timeOfDay.ToString("hh:mm:ss tt");
				next = DateTime.Parse(todayTimeSpecified);
				
				// If today's run time has already passed, the first candidate becomes tomorrow.
				if(DateTime.Compare(next, DateTime.Now) < 0)
				{
					next = next.AddDays(1);
				}

				// Runs at or after noon skip Saturday and Sunday, and earlier runs skip Sunday and
				// Monday. For example, 5:30 PM checked on Friday at 6 PM moves to Saturday and
				// then to Monday 5:30 PM. A 2:00 AM run checked on Saturday at 3 AM goes to
				// Sunday, then Monday, then Tuesday 2:00 AM.
				if(timeOfDay.Hour >= 12)
				{
					while(next.DayOfWeek == DayOfWeek.Saturday || next.DayOfWeek == DayOfWeek.Sunday)
					{
						next = next.AddDays(1);
					}
				}
				else
				{
					while(next.DayOfWeek == DayOfWeek.Sunday || next.DayOfWeek == DayOfWeek.Monday)
					{
						next = next.AddDays(1);
					}
				}
			}
			else if(freq=="Weekly")
			{
				string todayTimeSpecified = DateTime.Now.ToString("MM/dd/yyyy") + " " + timeOfDay.ToString("hh:mm:ss tt");
				next = DateTime.Parse(todayTimeSpecified);
				// weekWhichDays holds short day names separated by spaces, such as " Fri". The
				// leading space yields an empty first token, which matches no day name.
				string[] days = weekWhichDays.Split(' ');
				ArrayList daysAL = new ArrayList(days);

				// today counts only if its time has not passed yet
				if(daysAL.Contains(WeekDayName(next.DayOfWeek)) && DateTime.Compare(next, DateTime.Now) >= 0)
				{
					return next;
				}

				// Steps forward one day at a time until a listed day is found. For " Fri" at 5:30
				// PM checked on Friday at 6 PM, the result is the next Friday at 5:30 PM, seven
				// days later.
				do
				{
					next = next.AddDays(1);
				}
				while(!daysAL.Contains(WeekDayName(next.DayOfWeek)));
			}
			else if(freq=="Monthly")
			{
				DateTime now = DateTime.Now;
				// Builds this month's date on day monthWhichDay at timeOfDay. For example, day 15
				// checked on the 20th has passed, so AddMonths moves it to the 15th of next month.
				string todayTimeSpecified = now.ToString("MM/") + monthWhichDay + now.ToString("/yyyy") + " " + timeOfDay.ToString("hh:mm:ss tt");
				next = DateTime.Parse(todayTimeSpecified);
				if(DateTime.Compare(next, now) < 0)
				{
					next = next.AddMonths(1);
				}
			}
			else if(freq=="Never")
			{
				return DateTime.MinValue;
			}
			

			return next;
		}

		/// <summary>
		/// Produces the short names that weekly schedules store and CalcNextTime matches, including
		/// "Tues" and "Thur". The default branch covers Saturday.
		/// </summary>
		private string WeekDayName(DayOfWeek day)
		{
			switch(day)
			{
				case DayOfWeek.Sunday:
					return "Sun";
				case DayOfWeek.Monday:
					return "Mon";
				case DayOfWeek.Tuesday:
					return "Tues";
				case DayOfWeek.Wednesday:
					return "Wed";
				case DayOfWeek.Thursday:
					return "Thur";
				case DayOfWeek.Friday:
					return "Fri";
				default:
					return "Sat";
			}
		}

		/// <summary>
		/// Opens the schedule dialog for the selected application and refreshes the list
		/// afterwards. The service is restarted unless the dialog was cancelled, and RestartService
		/// acts only when the service is running.
		/// </summary>
		private void ButtonSchedule_Click(object sender, System.EventArgs e)
		{
			if(this.ListViewPrograms.SelectedItems.Count > 0)
			{
				Schedule s = new Schedule(this.connectionString, Convert.ToInt32(this.ListViewPrograms.SelectedItems[0].Tag), this.ListViewPrograms.SelectedItems[0].Text, this.unitID);
				s.ShowDialog();
				RefreshList();	
				if(s.DialogResult != DialogResult.Cancel)
				{
					RestartService();
				}
			}
			else
			{
				MessageBox.Show("Select a service to schedule", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The Setup dialog gets the selected AppID and the current unit. Only the list is
		/// refreshed afterwards, and the service is not restarted.
		/// </summary>
		private void ButtonSetup_Click(object sender, System.EventArgs e)
		{
			if(this.ListViewPrograms.SelectedItems.Count > 0)
			{
				Setup s = new Setup(this.connectionString, Convert.ToInt32(this.ListViewPrograms.SelectedItems[0].Tag),this.unitID);
				s.ShowDialog();
				RefreshList();			
			}
			else
			{
				MessageBox.Show("Select a service to setup", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			ButtonSchedule_Click(sender, e);	
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			ButtonSetup_Click(sender, e);
		}

		/// <summary>
		/// Queues a send for the selected application by writing a SendSingleApp setting with its
		/// AppID. It then starts the service if it is stopped or restarts it if it is running, so
		/// the request is picked up.
		/// </summary>
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			if(this.ListViewPrograms.SelectedItems.Count == 0)
			{
				return;
			}

			int appID = Convert.ToInt32(this.ListViewPrograms.SelectedItems[0].Tag);
			string appName = this.ListViewPrograms.SelectedItems[0].Text;

			if(System.Windows.Forms.DialogResult.Yes != MessageBox.Show("Are you sure you want to send data for " + appName + " now?", "Are you sure?", MessageBoxButtons.YesNo))
			{
				return;
			}

			// Progress for a single send is written to the "Send All" slot (-2), the only slot
			// besides testing that UpdateStatus handles.
			UpdateStatus(-2, "Scheduling To Send " + appName);

			// tell the service which application to send
			NonQuery("INSERT INTO Settings (Setting, SettingValue) VALUES('SendSingleApp', " + appID + ")");

			UpdateStatus(-2, "Restarting Service");

			ServiceController serviceController = new System.ServiceProcess.ServiceController(serviceName);

			// HasStatus returns false for a service that is not installed, so that case falls to
			// RestartService, which also does nothing unless the service is running.
			if(HasStatus(serviceController, ServiceControllerStatus.Stopped))
			{
				try
				{
					serviceController.Start(new string[] { unitID.ToString() });
					UpdateServiceStatus();
					// Waits up to 30 seconds for Running. A timeout or start failure is silently
					// ignored.
					serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
					UpdateServiceStatus();
				}
				catch
				{
				}
			}
			else
			{
				RestartService();
			}

			// Opens a status connection for the current unit when none is active, so the timer can
			// report progress.
			if(!statusClient.IsConnected(unitID) && !statusClient.CreateUnitConnection(unitID))
			{
				UpdateStatus(-2, "Statuses will not be updated");
			}

			UpdateStatus(-2, "Send Command Running");
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			try
			{
				FTPSetup setup = new FTPSetup(this.connectionString);
				setup.ShowDialog();
				// Credentials are reloaded because the settings dialog may have changed the
				// FTPLogin row.
				LoadNamePasswordURL();				
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}
		}
		
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			// The dialog edits which applications are active for the current unit, and RefreshList
			// then shows only the active ones.
			SetActiveServices active = new SetActiveServices(this.connectionString, this.unitID);
			active.ShowDialog();
			RefreshList();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Toggles the current unit's service: a running service is stopped with no time limit, and
		/// a stopped service is started with the unit ID as argument and given 30 seconds. Pending
		/// states do nothing, and every service error is swallowed.
		/// </summary>
		private void updateServiceStatus_Click(object sender, System.EventArgs e)
		{
			try
			{
				ServiceController serviceController = new ServiceController(serviceName);

				if(serviceController.Status.Equals(ServiceControllerStatus.Running))
				{
					try
					{
						serviceController.Stop();
						UpdateServiceStatus();
						serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
						UpdateServiceStatus();
					}
					catch
					{
					}
				}
				else if(serviceController.Status.Equals(ServiceControllerStatus.Stopped))
				{
					try
					{
						string[] argsNew = new string[1];
						argsNew[0] = unitID.ToString();

						serviceController.Start(argsNew);
						UpdateServiceStatus();
						serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
						UpdateServiceStatus();
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			
			// Runs whatever the toggle did, so a freshly started service gets a status connection.
			if(!statusClient.IsConnected(unitID) && !statusClient.CreateUnitConnection(unitID))
			{
				UpdateStatus(-2, "Statuses will not be updated");
			}
		}

		/// <summary>
		/// Shows the current service state in the status bar and labels the toggle button with the
		/// opposite action. Reading Status throws when the service cannot be opened, which is
		/// reported as "Not Installed".
		/// </summary>
		private void UpdateServiceStatus()
		{
			ServiceController serviceController = new System.ServiceProcess.ServiceController(serviceName);

			try
			{
				statusBarPanelView.Text = "Service Status:  " + serviceController.Status.ToString().Trim();
				if(serviceController.Status.ToString().Trim().Equals("Running"))
				{
					updateServiceStatus.Text = "Stop the Service";
				}
				else
				{
					updateServiceStatus.Text = "Start the Service";
				}
			}
			catch
			{
				MessageBox.Show("Error initializing Service.  The login information you provided during installation is most likely incorrect.  Run the installation again, choose Repair, and enter your login information.");
				statusBarPanelView.Text = "Service Status:  Not Installed";
			}
			finally
			{
				serviceController.Dispose();
			}

		}

		/// <summary>
		/// Stops the service, waits with no limit until it is stopped, then starts it with the unit
		/// ID and waits up to 30 seconds. Nothing happens unless the service is running, and errors
		/// are swallowed.
		/// </summary>
		private void RestartService()
		{
			ServiceController serviceController = new System.ServiceProcess.ServiceController(serviceName);
				
			if(HasStatus(serviceController, ServiceControllerStatus.Running))
			{
				try
				{
					serviceController.Stop();
					UpdateServiceStatus();
					serviceController.WaitForStatus(ServiceControllerStatus.Stopped);
					UpdateServiceStatus();

					string[] argsNew = new string[1];
					argsNew[0] = unitID.ToString();

					serviceController.Start(argsNew);
					UpdateServiceStatus();
					serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
					UpdateServiceStatus();
				}
				catch
				{
				}
				finally
				{
					serviceController.Dispose();
				}
			}

		}

		/// <summary>
		/// Compares the service state without throwing. A service that cannot be queried, for
		/// example one that is not installed, counts as not being in the given state.
		/// </summary>
		private static bool HasStatus(ServiceController serviceController, ServiceControllerStatus status)
		{
			try
			{
				return serviceController.Status == status;
			}
			catch(InvalidOperationException)
			{
				return false;
			}
		}

		/// <summary>
		/// Queues a connection test by writing RunTest='true' to Settings, then starts or restarts
		/// the service the same way as the send handlers. Progress goes to the testing slot (-1).
		/// </summary>
		private void testFTP_Click(object sender, System.EventArgs e)
		{
			UpdateStatus(-1, "Scheduling Test");

			// Add a setting to the FTPDB to indicate that it needs to run a test
			OleDbConnection PMSconn = new OleDbConnection();
			PMSconn.ConnectionString = this.connectionString;

			try
			{
				PMSconn.Open();

				string sql = "INSERT INTO Settings (Setting, SettingValue) VALUES('RunTest', 'true')";
				OleDbCommand command = new OleDbCommand(sql,PMSconn);
				command.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				PMSconn.Close();
			}

			UpdateStatus(-1,"Restarting Service");

			ServiceController serviceController = new System.ServiceProcess.ServiceController(serviceName);
            string[] args;

			if(HasStatus(serviceController, ServiceControllerStatus.Stopped))
			{
				try
				{
                    args = new string[] { unitID.ToString() };
					serviceController.Start(args);
					UpdateServiceStatus();
					serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
					UpdateServiceStatus();
				}
				catch
				{
				}
			}
			else
			{
				RestartService();
			}
		}

		/// <summary>
		/// Timer tick: refreshes the clock panel, then asks StatusClient for the testing status
		/// (-1), the send-all status (-2) and each listed application's status. Applications that
		/// report done are written back as Done=Yes.
		/// </summary>
		private void FTPStatus_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			bool needUpdateTable = false;
			ArrayList appDoneList = new ArrayList(); // update the file table so it knows its done sending or not
			statusBarPanelDate.Text = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt");

			try
            {
                // Update status bar from engine status and testing single

				string retStatus = statusClient.GetFTPStatus(unitID, -1);

				if(!String.IsNullOrEmpty(retStatus))
				{
					statusBarPanelFTP.Text = "Testing: " + retStatus;
				}

				// IsDone for the test slot is checked on every tick. For listed applications it is
				// checked only when their status text changes.
				if(statusClient.IsDone(unitID, -1))
				{
					needUpdateTable = true;
					appDoneList.Add(-1);
				}

                // send all in progress
                retStatus = statusClient.GetFTPStatus(unitID, -2);

                if(!String.IsNullOrEmpty(retStatus))
                {
                    statusBarPanelFTP.Text = "Send All: " + retStatus;
                }

				// loop through the listview to update the status
				foreach(ListViewItem item in this.ListViewPrograms.Items)
				{
					string status = statusClient.GetFTPStatus(unitID, Convert.ToInt32(item.Tag));	
	
					// Only a non-blank status that differs from the shown one replaces the cell,
					// so an empty reply keeps the last known text.
					if(!String.IsNullOrEmpty(status) && item.SubItems[4].Text != status && status.Trim().Length > 0)
					{
						item.SubItems[4].Text = status;
						
						if(statusClient.IsDone(unitID, Convert.ToInt32(item.Tag)))
						{
							needUpdateTable = true;
							appDoneList.Add((Convert.ToInt32(item.Tag)));
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Any polling error stops the timer. Only MainForm_Load starts it, so status
				// updates end for the rest of the session.
				this.FTPStatus.Stop();
				HandleException(ex);
			}

			if(needUpdateTable)
			{
				OleDbConnection PMSconn = new OleDbConnection();
				PMSconn.ConnectionString = this.connectionString;

				try
				{
					PMSconn.Open();
					foreach(Object anObject in appDoneList)
					{
						// Marks each finished AppID as Done for the current unit only. The test
						// slot writes to the AppID -1 row created by the unit conversion.
						string sql = "UPDATE App SET Done=Yes WHERE AppID=" + Convert.ToInt32(anObject).ToString() + " AND UnitID=" + this.unitID;
						OleDbCommand command = new OleDbCommand(sql,PMSconn);
						command.ExecuteNonQuery();
					}
				}
				catch(Exception err)
				{
					HandleException(err);
				}		
				finally 
				{
					PMSconn.Close();
				}

				// The rebuild keeps the status texts just written, because RefreshList carries
				// them over by AppID.
				RefreshList();
			}
		}

		/// <summary>
		/// Routes a message to the FTP status panel: -1 prefixes "Testing: " and -2 prefixes "Send
		/// All: ". Any other ID is ignored.
		/// </summary>
		private void UpdateStatus(int appID, string status)
		{	
			if(appID == -1)
			{
				statusBarPanelFTP.Text = "Testing: " + status;
			}
            else if(appID == -2)
            {
                statusBarPanelFTP.Text = "Send All: " + status;
            }
		}

		/// <summary>
		/// After the units dialog, the combo is refilled, which clears its selection. The current
		/// unit is then reselected by name.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Unit manageUnits = new Unit(this.connectionString, this.workingPath);
			manageUnits.ShowDialog();
			PopulateUnitsCombo();
			this.unitsCombo.Text = GetUnitName(this.unitID);
		}

		/// <summary>
		/// Switches the form to the unit named in the combo by looking up its ID by name. If no row
		/// matches, unitID keeps its old value. If names repeat, the last row read wins.
		/// </summary>
		private void unitsCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.unitName = this.unitsCombo.Text;

			OleDbConnection OleDbconn = new OleDbConnection();
			OleDbconn.ConnectionString = this.connectionString;

			try
			{
				OleDbconn.Open();
				string sql = "SELECT UnitID FROM Unit WHERE UnitName=?";
				OleDbCommand command = new OleDbCommand(sql,OleDbconn);
				command.Parameters.AddWithValue("@UnitName", this.unitName);
				OleDbDataReader reader = command.ExecuteReader();
				while(reader.HasRows && reader.Read())
				{
					this.unitID = reader.GetInt32(reader.GetOrdinal("UnitID"));
				}
				reader.Close();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				OleDbconn.Close();
			}

			// The service name is derived from the ID, so unit 1 maps to the plain name.
			if(this.unitID != 1)
			{
				this.serviceName = "JALTARO FTP Client - " + this.unitID;
			}
			else
			{
				this.serviceName = "JALTARO FTP Client";
			}

			// Replacing the setting by delete-then-insert keeps one CurrentUnit row even if
			// several existed before.
			NonQuery("DELETE FROM Settings WHERE Setting='CurrentUnit'");
			NonQuery("INSERT INTO Settings (Setting, SettingValue) VALUES ('CurrentUnit', '" + this.unitID.ToString() +"')");

			// The old unit's status text is cleared so it is not shown for the new unit.
			this.statusBarPanelFTP.Text="";
			UpdateServiceStatus();
			RefreshList();

		}

		/// <summary>
		/// Removes spaces and the characters \ | / : &gt; &lt; * ? " and '. For example "My Unit:
		/// 2" becomes "MyUnit2".
		/// </summary>
		private string StripInvaidChars(string text)
		{
			text = text.Replace(" ","");
			text = text.Replace("\\","");
			text = text.Replace("|","");
			text = text.Replace("/","");
			text = text.Replace(":","");
			text = text.Replace(">","");
			text = text.Replace("<","");
			text = text.Replace("*","");
			text = text.Replace("?","");
			text = text.Replace("\"","");
			text = text.Replace("'","");

			return text;
		}

		/// <summary>
		/// Refills the units combo and opens a StatusClient connection for each unit ID that parses
		/// as an integer. A failed connection only posts a message, and the remaining units are
		/// still added.
		/// </summary>
		private void PopulateUnitsCombo()
		{
            this.unitsCombo.Items.Clear();
			OleDbConnection OleDbconn = new OleDbConnection();
			OleDbconn.ConnectionString = this.connectionString;

			try
			{
				OleDbconn.Open();
				string sql = "SELECT UnitName, UnitID FROM Unit";
				OleDbCommand command = new OleDbCommand(sql,OleDbconn);
				OleDbDataReader reader = command.ExecuteReader();
				while(reader.HasRows && reader.Read())
				{
					this.unitsCombo.Items.Add(reader["UnitName"].ToString());

					int parsedUnitID = 0;
					if (int.TryParse(reader["UnitID"].ToString(), out parsedUnitID))
					{
						if(!statusClient.CreateUnitConnection(parsedUnitID))
						{
							UpdateStatus(-2, "Statuses will not be updated");
						}
					}
				}
				reader.Close();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				OleDbconn.Close();
			}
		}

		/// <summary>
		/// Returns the unit's name, or an empty string when no row matches or the query fails.
		/// </summary>
		private string GetUnitName(int unitIDToLookup)
		{
			string returnName = "";

			OleDbConnection OleDbconn = new OleDbConnection();
			OleDbconn.ConnectionString = this.connectionString;

			try
			{
				OleDbconn.Open();
				string sql = "SELECT UnitName FROM Unit WHERE UnitID=" + unitIDToLookup;
				OleDbCommand command = new OleDbCommand(sql,OleDbconn);
				OleDbDataReader reader = command.ExecuteReader();
				if(reader.HasRows && reader.Read())
				{
					returnName = reader["UnitName"].ToString();
				}
				reader.Close();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				OleDbconn.Close();
			}

			return returnName;
		}

		private void NonQuery(string commandText, params object[] parameters)
		{
			OleDbConnection PMSconn2 = new OleDbConnection();
			PMSconn2.ConnectionString = this.connectionString;

			try
			{
				PMSconn2.Open();
				OleDbCommand command2 = new OleDbCommand(commandText,PMSconn2);
				for(int n = 0; n < parameters.Length; n++)
				{
					command2.Parameters.AddWithValue("@p" + n, parameters[n]);
				}
				command2.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				PMSconn2.Close();
			}
		}

		/// <summary>
		/// Queues a send of all active applications by writing SendAll='true' to Settings. It then
		/// starts the service if it is stopped or restarts it if it is running, and makes sure a
		/// status connection exists.
		/// </summary>
		private void buttonSendAllNow_Click(object sender, System.EventArgs e)
		{
			if(System.Windows.Forms.DialogResult.Yes != MessageBox.Show("Are you sure you want to send data for all active applications now?", "Are you sure?", MessageBoxButtons.YesNo))
			{
				return;
			}

            UpdateStatus(-2, "Scheduling To Send All");

            OleDbConnection PMSconn = new OleDbConnection();
			PMSconn.ConnectionString = this.connectionString;

			try
			{
				PMSconn.Open();

				string sql = "INSERT INTO Settings (Setting, SettingValue) VALUES('SendAll', 'true')";
				OleDbCommand command = new OleDbCommand(sql,PMSconn);
				command.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}		
			finally 
			{
				PMSconn.Close();
			}

			UpdateStatus(-2,"Restarting Service");

			ServiceController serviceController = new System.ServiceProcess.ServiceController(serviceName);
			string[] args;

			if(HasStatus(serviceController, ServiceControllerStatus.Stopped))
			{
				try
				{
					args = new string[]{unitID.ToString()};
					serviceController.Start(args);
					UpdateServiceStatus();
					serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
					UpdateServiceStatus();
				}
				catch
				{
				}
			}
			else
			{
				RestartService();
			}

			if(!statusClient.IsConnected(unitID) && !statusClient.CreateUnitConnection(unitID))
			{
				UpdateStatus(-2, "Statuses will not be updated");
			}

			UpdateStatus(-2,"Send All Command Running");
		}

		/// <summary>
		/// Shows the executable's last write time and its file version together, in one message
		/// box.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			string version = "Not Found";

			//assembly file versioning
			System.Diagnostics.FileVersionInfo fv = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
			version = fv.FileVersion;

			MessageBox.Show(File.GetLastWriteTime(Application.ExecutablePath).ToString("MM/dd/yyyy hh:mm tt") + " - " + version, "JALTARO FTP Client Version", MessageBoxButtons.OK);
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Replaces the running client with a new copy. It checks file times, asks the user to stop
		/// this client's services and then launches the executable from the startup folder before
		/// exiting.
		/// </summary>
		private void DownloadLatestVersion()
		{
			bool continueDownload = true;

			// The version comparison only runs for an install under a path containing "JALTARO
			// Software".
			if (Application.ExecutablePath.IndexOf("JALTARO Software") >= 0)
			{
				DateTime webVersion = System.IO.File.GetCreationTime(Application.StartupPath + @"\IxroZa.exe");
				DateTime myVersion = System.IO.File.GetLastWriteTime(Application.ExecutablePath);

				// The program asks only when the creation time is not later than the last write
				// time plus 20 minutes. For example, a creation time of 10:00 and a write time of
				// 9:50 give 10:00 <= 10:10, so the user is asked, and any answer but Yes returns.
				if(webVersion <= myVersion.AddMinutes(20) && System.Windows.Forms.DialogResult.Yes != MessageBox.Show("You have the latest version of the FTP Client.  Would you like to update anyway?", "Update?", MessageBoxButtons.YesNoCancel))
				{
					return;
				}
			}

			// Stop any services if they're running
			ServiceController[] theSCs = ServiceController.GetServices();
			bool servicesRunning = false;

			foreach (ServiceController sctrl in theSCs)
			{
				// A service counts as running when its display name begins with the default
				// service name and it is in any state other than Stopped, including pending
				// states.
				if (sctrl.DisplayName.StartsWith("JALTARO FTP Client",StringComparison.InvariantCultureIgnoreCase) && (sctrl.Status != ServiceControllerStatus.Stopped))
				{
					servicesRunning = true;
				}
			}

			if(servicesRunning)
			{
				DialogResult result = MessageBox.Show("Downloading Updated Files requires your FTP Service(s) to be stopped, do you wish to continue and have your FTP Service(s) stopped?" , "Download Latest File Updates..." ,MessageBoxButtons.YesNo);
				// The dialog result is compared as text, so only a Yes answer stops the services,
				// and No cancels the download.
				if(result.ToString().ToUpper().Trim().Equals("YES"))
				{
					foreach (ServiceController sctrl in theSCs)
					{
						if (sctrl.DisplayName.StartsWith("JALTARO FTP Client") && (sctrl.Status != ServiceControllerStatus.Stopped))
						{
							// Stop is requested without waiting for the services to reach Stopped
							// before the new process is launched.
							sctrl.Stop();
						}
					}
				}
				else
				{
					continueDownload = false;
				}
			}

			if(continueDownload)
			{
				Process.Start(Application.StartupPath + "\\IxroZa.exe");
				Application.Exit();
			}
		}
	}
}
