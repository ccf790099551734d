/*
 * Manages units stored in an OLE DB database's Unit table, each tied to a Windows service, through
 * a Windows Forms dialog. LoadUnits fills the list with each unit's ID, name and service state,
 * and actions that change data or services call it afterward. Adding a unit inserts its Unit, App
 * and Schedule rows, installs a service for it with installutil from the shared RalmeVia.exe, and
 * edits that service's registry ImagePath. Deleting a unit removes its rows from four tables,
 * uninstalls its service and deletes a per-unit executable copy if one exists. Every SQL write
 * goes through NonQuery, which opens a new connection for each statement.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.ServiceProcess;
using System.Data.OleDb;
using System.ServiceModel;

namespace IxroZa
{
	public class Unit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button addUnit;
		private System.Windows.Forms.Button deleteUnit;
		private System.Windows.Forms.ListView unitList;
		private System.Windows.Forms.ColumnHeader unitID;
		private System.Windows.Forms.ColumnHeader unitName;
		private System.Windows.Forms.ColumnHeader status;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button startAll;
		private System.Windows.Forms.Button stopAll;
		private System.Windows.Forms.Button changeName;

		/// <summary>
		/// OLE DB connection string set by the constructor; NonQuery and LoadUnits open a fresh
		/// connection with it on every call.
		/// </summary>
		private string connectionString = "";
		/// <summary>
		/// Folder holding RalmeVia.exe and any per-unit copies named RalmeVia followed by
		/// the UnitID.
		/// </summary>
		private string workingPath = "";

		/// <summary>
		/// Both values are stored before the form loads, and Unit_Load queries the database through
		/// them, so they must be valid by the time the form is shown.
		/// </summary>
		public Unit(string connectionString, string workingPath)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.connectionString = connectionString;
			this.workingPath = workingPath;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Unit));
			this.ok = new System.Windows.Forms.Button();
			this.addUnit = new System.Windows.Forms.Button();
			this.deleteUnit = new System.Windows.Forms.Button();
			this.unitList = new System.Windows.Forms.ListView();
			this.unitID = new System.Windows.Forms.ColumnHeader();
			this.unitName = new System.Windows.Forms.ColumnHeader();
			this.status = new System.Windows.Forms.ColumnHeader();
			this.startAll = new System.Windows.Forms.Button();
			this.stopAll = new System.Windows.Forms.Button();
			this.changeName = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ok
			// 
			this.ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ok.Location = new System.Drawing.Point(181, 264);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(88, 24);
			this.ok.TabIndex = 6;
			this.ok.Text = "Done";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// addUnit
			// 
			this.addUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addUnit.Location = new System.Drawing.Point(352, 32);
			this.addUnit.Name = "addUnit";
			this.addUnit.Size = new System.Drawing.Size(88, 24);
			this.addUnit.TabIndex = 9;
			this.addUnit.Text = "&Add Unit";
			this.addUnit.Click += new System.EventHandler(this.addUnit_Click);
			// 
			// deleteUnit
			// 
			this.deleteUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.deleteUnit.Location = new System.Drawing.Point(352, 112);
			this.deleteUnit.Name = "deleteUnit";
			this.deleteUnit.Size = new System.Drawing.Size(88, 24);
			this.deleteUnit.TabIndex = 10;
			this.deleteUnit.Text = "&Delete Unit";
			this.deleteUnit.Click += new System.EventHandler(this.deleteUnit_Click);
			// 
			// unitList
			// 
			this.unitList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.unitID,
																					   this.unitName,
																					   this.status});
			this.unitList.FullRowSelect = true;
			this.unitList.GridLines = true;
			this.unitList.Location = new System.Drawing.Point(16, 16);
			this.unitList.MultiSelect = false;
			this.unitList.Name = "unitList";
			this.unitList.Size = new System.Drawing.Size(328, 240);
			this.unitList.TabIndex = 11;
			this.unitList.UseCompatibleStateImageBehavior = false;
			this.unitList.View = System.Windows.Forms.View.Details;
			// 
			// unitID
			// 
			this.unitID.Text = "Unit ID";
			this.unitID.Width = 45;
			// 
			// unitName
			// 
			this.unitName.Text = "Unit Name";
			this.unitName.Width = 120;
			// 
			// status
			// 
			this.status.Text = "Status";
			this.status.Width = 150;
			// 
			// startAll
			// 
			this.startAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.startAll.Location = new System.Drawing.Point(352, 200);
			this.startAll.Name = "startAll";
			this.startAll.Size = new System.Drawing.Size(88, 24);
			this.startAll.TabIndex = 12;
			this.startAll.Text = "Start All";
			this.startAll.Click += new System.EventHandler(this.startAll_Click);
			// 
			// stopAll
			// 
			this.stopAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.stopAll.Location = new System.Drawing.Point(352, 232);
			this.stopAll.Name = "stopAll";
			this.stopAll.Size = new System.Drawing.Size(88, 24);
			this.stopAll.TabIndex = 13;
			this.stopAll.Text = "Stop All";
			this.stopAll.Click += new System.EventHandler(this.stopAll_Click);
			// 
			// changeName
			// 
			this.changeName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.changeName.Location = new System.Drawing.Point(352, 72);
			this.changeName.Name = "changeName";
			this.changeName.Size = new System.Drawing.Size(88, 24);
			this.changeName.TabIndex = 14;
			this.changeName.Text = "Change Name";
			this.changeName.Click += new System.EventHandler(this.changeName_Click);
			// 
			// Unit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(450, 302);
			this.Controls.Add(this.changeName);
			this.Controls.Add(this.stopAll);
			this.Controls.Add(this.startAll);
			this.Controls.Add(this.unitList);
			this.Controls.Add(this.deleteUnit);
			this.Controls.Add(this.addUnit);
			this.Controls.Add(this.ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Unit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unit Management";
			this.Load += new System.EventHandler(this.Unit_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the message and stack trace in a message box and echoes the same text to the
		/// console; it does not rethrow, so callers carry on after it returns.
		/// </summary>
		public static void HandleException(Exception ex)
		{
			MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
			System.Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
		}

		private void Unit_Load(object sender, System.EventArgs e)
		{
			LoadUnits();
		}

		/// <summary>
		/// Rebuilds the list from scratch, with one row per Unit record holding its ID, its name
		/// and the live state of that unit's Windows service.
		/// </summary>
		private void LoadUnits()
		{
			unitList.Items.Clear();

			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = this.connectionString;

			try
			{
				cn.Open();

				string strSQL = "SELECT UnitID, UnitName FROM Unit";

				OleDbCommand cmd = new OleDbCommand(strSQL, cn);
				OleDbDataReader dr;
				dr = cmd.ExecuteReader();

				// HasRows guards an empty table; with no rows the list simply stays empty.
				while(dr.HasRows && dr.Read())
				{
					ListViewItem item = new ListViewItem();
					item.Text = dr["UnitID"].ToString();
					item.SubItems.Add(dr["UnitName"].ToString());

					string serviceName = "";
					// Unit 1 uses the bare service name, and every other unit appends " - " and
					// its ID, so unit 3 is "JALTARO FTP Client - 3". startAll_Click and
					// stopAll_Click repeat this rule.
					if(dr["UnitID"].ToString() == "1")
					{
						serviceName = "JALTARO FTP Client";
					}
					else
					{
						serviceName = "JALTARO FTP Client - " + dr["UnitID"].ToString();
					}
					ServiceController sc = new ServiceController(serviceName);

					string strStatus = "";
					// Status throws when no service of that name exists, and any such failure
					// shows as Not Installed instead of aborting the load.
					try
					{
						strStatus = sc.Status.ToString();
					}
					catch 
					{
						strStatus = "Not Installed";
					}

					item.SubItems.Add(strStatus);

					unitList.Items.Add(item);
				}

				dr.Close();
			}
			catch(Exception ex)
			{
				// A database failure leaves the list holding only the rows read before the error.
				Unit.HandleException(ex);
			}
			finally
			{
				cn.Close();
			}
		}


		private void ok_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Builds a small modal prompt at run time instead of a designer form; only an OK result
		/// with non-empty text leads to AddUnit.
		/// </summary>
		private void addUnit_Click(object sender, System.EventArgs e)
		{
			string newUnit = "";

			Form f = new Form();
			f.Size = new Size(125,125);
			f.FormBorderStyle = FormBorderStyle.FixedSingle;
			f.Icon = this.Icon;

			Label newUnitLabel = new Label();
			newUnitLabel.Text = "Enter Unit Name";
			newUnitLabel.Location = new Point(10, 10);
			
			TextBox newUnitText = new TextBox();
			newUnitText.Location = new Point(10, 30);
			newUnitText.Text = "";

			Button ok = new Button();
			ok.Text = "&OK";
			ok.Location = new Point(20, 55);
			ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			// Clicking OK closes the modal form with DialogResult.OK, and AcceptButton below makes
			// Enter do the same; closing by the title bar leaves a Cancel result, so nothing is
			// added.
			ok.DialogResult = DialogResult.OK;

			f.Controls.Add(newUnitText);
			f.Controls.Add(ok);
			f.Controls.Add(newUnitLabel);

			newUnitText.Focus();
			f.AcceptButton = ok;

			f.StartPosition = FormStartPosition.CenterParent;
			f.ShowInTaskbar = false;
			f.ShowDialog();

			newUnit = newUnitText.Text;
			
			if(f.DialogResult == DialogResult.OK && newUnit != null && newUnit.Length > 0)
			{
				// Doubles single quotes so the name can sit inside a SQL string literal; for
				// example, O'Neil becomes O''Neil.
				newUnit = newUnit.Replace("'", "''");
				AddUnit(newUnit);
			}
		}

		private void deleteUnit_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedUnit();
		}

		/// <summary>
		/// Creates a unit in three stages. First it writes database rows: 1 Unit, 16 App and 15
		/// Schedule, 32 statements in all, each on its own connection with no transaction. Then it
		/// installs the service and refreshes the list. A failed statement shows a message and the
		/// next one still runs.
		/// </summary>
		private void AddUnit(string unitName)
		{
			NonQuery("INSERT INTO Unit (UnitName) VALUES ('" + unitName + "')" );
			int unitID = Tools.GetUnitIDFromName(unitName, this.connectionString);

			string defaultAttachments = "NO";
			// The three arrays are read in parallel by position, so entry n of AppName, Directory
			// and FileName makes up one App row, and all three must keep 16 entries to match the
			// loop below. Default stores the text null, not a SQL NULL, because the value is
			// quoted.
			string[] AppName = { "Test",										"Default",			"Tax",			"Assessing",			"Permits",			"Special Assessment",	"Delinquent Tax",	"Misc Receivables",		"Dog License",		"Utility Billing",		"Assessing Attachments",		"Assessing Sketches",						"PREA",			"Delinquent Personal Property",		"DotNet Admin Database",	"Cemetery Management"};
			string[] Directory = { @"C:\",										@"C:\",				@"C:\EQTAXW",	@"C:\EQUALW",			@"C:\PERMITW",		@"C:\EQSPECLW",			@"C:\EQDLQW",		@"C:\EQMR",				@"C:\EQDOGW",		@"C:\EQUB",				@"C:\EQUALW\ATTACH",			@"C:\EQUALW\SKETCH_JPGS",					@"C:\EQPREA",	@"C:\EQDLPW",						@"",						@"C:\EQCM" };
			string[] FileName =  { "TEST",										"null",				"EQTAXW",		"EQUALW",				"PERMITW",			"EQSPECLW",				"EQDLQ",			"EQMR",					"EQDOGW",			"EQUB",					"EQUALWA",						"EQUALWS",									"EQPREA",		"EQDLPP",							"ADMIN",					"EQCM" };

			for(int index = 0; index < 16; index++)
			{
				if(FileName[index] == "EQUALWA" || FileName[index] == "EQUALWS")	//don't set it to YES unless it's the attachments record
				{
					defaultAttachments = "YES";
				}
				else
				{
					defaultAttachments = "NO";
				}

				// AppID is the array position minus one, so Test gets -1, Default 0, Tax 1 and
				// Cemetery Management 14. Active and Done start as NO, and FTPDirectory, Status
				// and LastModified start as null.
				NonQuery("INSERT INTO App(AppID, UnitID, AppName, Active, FTPDirectory, LocalFileDirectory, FileName, Status, Done, Attachments, LastModified) VALUES (" + ((index-1).ToString()) + ", " + unitID.ToString() + ", '" + AppName[index] + "', NO, null, '" + Directory[index] + "', '" + FileName[index] + "', null, NO, " + defaultAttachments + ", null)");
			}

			//need to insert a schedule for each App
			for(int i = 1; i <= 15; i++)
			{
				// Adds one Weekly schedule, every Friday at 5:30 PM, for each AppID from 1 through
				// 15 under this unit.
				NonQuery("INSERT INTO Schedule(AppID, Frequency, TimeOfDay, Every, WeekWhichDays, MonthWhichDay, LastFTPDT, UnitID) VALUES (" + i + ", 'Weekly', '5:30:00 PM', 1, ' Fri ', 1, null, " + unitID.ToString() + ")");
			}


			//do install
			try
			{
				string exePath = workingPath + "\\" + "RalmeVia.exe";
				
				Process pr = new Process();
				// installutil is taken from the running .NET runtime's folder, and WaitForExit
				// blocks the UI until installation finishes, before the registry is read.
				pr.StartInfo.FileName = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + "\\installutil";
				// For unit 4 this installs "JALTARO FTP Client - 4" from the shared
				// RalmeVia.exe with /unit=4.
				pr.StartInfo.Arguments = @"/unit=" + unitID.ToString() + " /serviceName=\"JALTARO FTP Client - " + unitID.ToString() + "\" /account=user " + "\"" + exePath + "\"";
			
				pr.Start();
				pr.WaitForExit();				
				
				// Each OpenSubKey is read-only except the service key, which is opened writable.
				// If that key does not exist, serviceKey is null and the resulting exception is
				// reported by the catch below.
				RegistryKey hklmSystem = Registry.LocalMachine.OpenSubKey(@"System");
				RegistryKey hklmCurrentControlSet = hklmSystem.OpenSubKey("CurrentControlSet");
				RegistryKey hklmServices = hklmCurrentControlSet.OpenSubKey("Services");
				RegistryKey serviceKey = hklmServices.OpenSubKey("JALTARO FTP Client - " + unitID.ToString(), true);

				object imagePath = serviceKey.GetValue("ImagePath");
				// Prepends a single quote character to ImagePath when the value does not already
				// start with one; the rest of the value is left unchanged.
				if(!imagePath.ToString().StartsWith("\""))
				{
					serviceKey.SetValue("ImagePath", "\"" + imagePath.ToString());
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Could not install Service: " + ex.Message);
			}

			LoadUnits();
		}

		/// <summary>
		/// Acts only on a selected row and refuses when it is the last row in the list or unit 1.
		/// After a Yes answer it removes database rows, uninstalls the service and refreshes the
		/// list.
		/// </summary>
		private void DeleteSelectedUnit()
		{
			if(unitList.SelectedItems.Count > 0)
			{
				if(unitList.Items.Count == 1)
				{
					MessageBox.Show("You must have at least one unit");
					return;
				}

				int unitID = Convert.ToInt32(unitList.SelectedItems[0].Text);

				if(unitID == 1)
				{
					MessageBox.Show("You cannot delete the default unit.");
					return;
				}

				string unitName = unitList.SelectedItems[0].SubItems[1].Text;

				DialogResult dr = MessageBox.Show("Are you sure you want to delete " + unitName + "?", "Are you sure?", MessageBoxButtons.YesNo);

				if(dr == DialogResult.Yes)
				{
					//remove from db
					NonQuery("DELETE FROM Unit WHERE UnitID=" + unitID.ToString() );
					// Each delete runs on its own connection, so a failure in one table does not
					// stop the deletes in the others.
					NonQuery("DELETE FROM App WHERE UnitID=" + unitID.ToString());
					NonQuery("DELETE FROM File WHERE UnitID=" + unitID.ToString());
					NonQuery("DELETE FROM Schedule WHERE UnitID=" + unitID.ToString());
					// Removes the row at once, although LoadUnits at the end rebuilds the whole
					// list anyway.
					unitList.Items.RemoveAt(unitList.SelectedItems[0].Index);

					//do uninstall
					try
					{
						// Prefers the per-unit copy, such as RalmeVia4.exe for unit 4, and falls
						// back to the shared RalmeVia.exe when that copy is absent; unitExe
						// records which one was used.
						string exePath = workingPath + "\\" + "RalmeVia" + unitID.ToString() + ".exe";
						bool unitExe = true;

						if(!File.Exists(exePath))
						{
							unitExe = false;
							exePath = workingPath + "\\" + "RalmeVia.exe";
						}

						Process pr = new Process();						
						pr.StartInfo.FileName = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + "\\installutil";
						// /u makes installutil uninstall the service named for this unit.
						pr.StartInfo.Arguments = @"/u /serviceName=" + "\"" + "JALTARO FTP Client - " + unitID.ToString() + "\"" + " " + "\"" + exePath + "\"";
										
						pr.Start();
						pr.WaitForExit();	

						// Only a per-unit copy is deleted. The shared RalmeVia.exe is never
						// removed here.
						if(unitExe && File.Exists(exePath))
						{
							File.Delete(exePath);
						}
					}
					catch(Exception er)
					{
						MessageBox.Show("Could not uninstall Service: " + er.Message);
					}

					LoadUnits();
				}
			}
		}

		/// <summary>
		/// Runs one SQL statement on a fresh connection that is closed in finally. Errors go to
		/// HandleException and are not rethrown, so callers cannot tell whether the statement
		/// succeeded.
		/// </summary>
		private void NonQuery(string commandText)
		{
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = connectionString;

			try
			{
				cn.Open();
				OleDbCommand cmd = new OleDbCommand(commandText, cn);
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex) 
			{
				HandleException(ex);
			}
			finally
			{
				cn.Close();
			}
		}

		/// <summary>
		/// Starts only services that are Stopped and skips rows with an empty ID; a unit whose
		/// service is missing fails on Status and is skipped by the outer catch.
		/// </summary>
		private void startAll_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in unitList.Items)
			{
				string serviceName = "";
				if(item.Text != null && item.Text.Length > 0)
				{
					try
					{
						if(item.Text == "1")
						{
							serviceName = "JALTARO FTP Client";
						}
						else
						{
							serviceName = "JALTARO FTP Client - " + item.Text;
						}
						ServiceController sc = new ServiceController(serviceName);
						if(sc.Status.Equals(ServiceControllerStatus.Stopped))
						{
							try
							{
								// Start failures, including a timeout, are swallowed so the loop
								// moves on to the next unit.
								sc.Start();
								// Waits up to 30 seconds for the service to be Running before moving
								// to the next unit, so services start one at a time.
								sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
							}
							catch{}
						}				
					}
					catch
					{}
				}
			}

			LoadUnits();
		}

		private void stopAll_Click(object sender, System.EventArgs e)
		{

			foreach(ListViewItem item in unitList.Items)
			{
				string serviceName = "";
				if(item.Text != null && item.Text.Length > 0)
				{
					try
					{
						if(item.Text == "1")
						{
							serviceName = "JALTARO FTP Client";
						}
						else
						{
							serviceName = "JALTARO FTP Client - " + item.Text;
						}

						ServiceController sc = new ServiceController(serviceName);
						// Only Running services are stopped; paused or pending ones are left as
						// they are.
						if(sc.Status.Equals(ServiceControllerStatus.Running))
						{
							try
							{
								sc.Stop();
								// Without a timeout this waits until the service reports Stopped,
								// keeping the UI blocked for as long as that takes.
								sc.WaitForStatus(ServiceControllerStatus.Stopped);
							}
							catch{}
						}				
					}
					catch
					{}
				}
			}

			LoadUnits();
		}

		/// <summary>
		/// Prompts with the current name filled in and writes the new name only on OK with
		/// non-empty text.
		/// </summary>
		private void changeName_Click(object sender, System.EventArgs e)
		{
			if(unitList.SelectedItems.Count > 0)
			{
				int unitID = Convert.ToInt32(unitList.SelectedItems[0].Text);
				string unitName = unitList.SelectedItems[0].SubItems[1].Text;
				string newUnit = "";

				Form f = new Form();
				f.Size = new Size(125,125);
				f.FormBorderStyle = FormBorderStyle.FixedSingle;

				Label newUnitLabel = new Label();
				newUnitLabel.Text = "Enter Unit Name";
				newUnitLabel.Location = new Point(10, 10);
			
				TextBox newUnitText = new TextBox();
				newUnitText.Location = new Point(10, 30);
				newUnitText.Text = unitName;

				Button ok = new Button();
				ok.Text = "&OK";
				ok.Location = new Point(20, 55);
				ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				ok.DialogResult = DialogResult.OK;

				f.Controls.Add(newUnitText);
				f.Controls.Add(ok);
				f.Controls.Add(newUnitLabel);

				newUnitText.Focus();
				f.AcceptButton = ok;

				f.StartPosition = FormStartPosition.CenterParent;
				f.ShowInTaskbar = false;
				f.ShowDialog();

				newUnit = newUnitText.Text;
			
				if(f.DialogResult == DialogResult.OK && newUnit != null && newUnit.Length > 0)
				{
					newUnit = newUnit.Replace("'", "''");
					// Rows are matched by the old name, not by ID, so every unit sharing that name
					// is renamed; the old name is quote-doubled the same way as the new one.
					NonQuery("UPDATE Unit SET UnitName='" + newUnit + "' WHERE UnitName='" + unitName.Replace("'", "''") + "'");					
					LoadUnits();
				}
			}
		}
	}
}
