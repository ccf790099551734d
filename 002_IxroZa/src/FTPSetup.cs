/*
 * A modal settings dialog that reads and writes FTP login details and program options in an OLE DB
 * database, reached through the connection string given to the constructor. On load it fills the
 * login fields and the upload directory from the FTPLogin and App tables, then LoadSettings copies
 * the Settings table into the remaining controls. Ok writes the login row and directory back, then
 * SaveSettings rewrites the Settings rows from the current control state. Failures in the outer
 * try blocks go to HandleException, which rethrows them, so they reach whoever shows the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace IxroZa
{
	/// <summary>
	/// Summary description for FTPSetup.
	/// </summary>
	public class FTPSetup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox url;
		private System.Windows.Forms.TextBox username;
		private System.Windows.Forms.TextBox password;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button defaults;
		private System.Windows.Forms.Button cancel;
		/// <summary>
		/// Each database method opens and closes its own connection with this string, so no
		/// connection stays open between calls.
		/// </summary>
		private String connectionString;
		private System.Windows.Forms.GroupBox FTPSiteGroupBox;
		private System.Windows.Forms.GroupBox zipLocGroupBox;
		private System.Windows.Forms.TextBox zipLocTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button defaultZipLoc;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton activeButton;
		private System.Windows.Forms.RadioButton passiveButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label labelTestUploadPath;
		private System.Windows.Forms.TextBox testLine;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioButtonOld;
		private System.Windows.Forms.RadioButton radioButtonNew;
		private System.Windows.Forms.RadioButton radioButtonAlt;
		private System.Windows.Forms.CheckBox checkBoxBypassProxy;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox CheckBoxDoNotSend;
		private System.Windows.Forms.CheckBox checkBoxUseSecureFTP;
		private System.ComponentModel.IContainer components;
	
		public FTPSetup(String connectionString)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Stored after the controls are built; the Load handler runs later, when the form is
			// shown, so the string is set before any query.
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.url = new System.Windows.Forms.TextBox();
			this.username = new System.Windows.Forms.TextBox();
			this.password = new System.Windows.Forms.TextBox();
			this.ok = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.defaults = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.FTPSiteGroupBox = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.CheckBoxDoNotSend = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.zipLocGroupBox = new System.Windows.Forms.GroupBox();
			this.defaultZipLoc = new System.Windows.Forms.Button();
			this.zipLocTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.activeButton = new System.Windows.Forms.RadioButton();
			this.passiveButton = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxBypassProxy = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.labelTestUploadPath = new System.Windows.Forms.Label();
			this.testLine = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radioButtonAlt = new System.Windows.Forms.RadioButton();
			this.radioButtonOld = new System.Windows.Forms.RadioButton();
			this.radioButtonNew = new System.Windows.Forms.RadioButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxUseSecureFTP = new System.Windows.Forms.CheckBox();
			this.FTPSiteGroupBox.SuspendLayout();
			this.zipLocGroupBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// url
			// 
			this.url.Location = new System.Drawing.Point(128, 16);
			this.url.Name = "url";
			this.url.Size = new System.Drawing.Size(248, 20);
			this.url.TabIndex = 0;
			this.url.Text = "www.calledor.example";
			// 
			// username
			// 
			this.username.Location = new System.Drawing.Point(128, 48);
			this.username.Name = "username";
			this.username.Size = new System.Drawing.Size(248, 20);
			this.username.TabIndex = 1;
			this.username.Text = "default";
			this.username.UseSystemPasswordChar = true;
			// 
			// password
			// 
			this.password.Location = new System.Drawing.Point(128, 80);
			this.password.Name = "password";
			this.password.Size = new System.Drawing.Size(248, 20);
			this.password.TabIndex = 2;
			this.password.Text = "default";
			this.password.UseSystemPasswordChar = true;
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ok.Location = new System.Drawing.Point(136, 448);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(88, 24);
			this.ok.TabIndex = 4;
			this.ok.Text = "&Ok";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "FTP Site URL:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 5;
			this.label2.Text = "User Name";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.TabIndex = 6;
			this.label3.Text = "Password:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// defaults
			// 
			this.defaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.defaults.Location = new System.Drawing.Point(304, 104);
			this.defaults.Name = "defaults";
			this.defaults.Size = new System.Drawing.Size(128, 24);
			this.defaults.TabIndex = 3;
			this.defaults.Text = "Reset to Defaults";
			this.defaults.Click += new System.EventHandler(this.defaults_Click);
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cancel.Location = new System.Drawing.Point(232, 448);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(88, 24);
			this.cancel.TabIndex = 5;
			this.cancel.Text = "&Cancel";
			// 
			// FTPSiteGroupBox
			// 
			this.FTPSiteGroupBox.Controls.Add(this.label6);
			this.FTPSiteGroupBox.Controls.Add(this.CheckBoxDoNotSend);
			this.FTPSiteGroupBox.Controls.Add(this.label5);
			this.FTPSiteGroupBox.Controls.Add(this.url);
			this.FTPSiteGroupBox.Controls.Add(this.password);
			this.FTPSiteGroupBox.Controls.Add(this.username);
			this.FTPSiteGroupBox.Controls.Add(this.defaults);
			this.FTPSiteGroupBox.Controls.Add(this.label3);
			this.FTPSiteGroupBox.Controls.Add(this.label2);
			this.FTPSiteGroupBox.Controls.Add(this.label1);
			this.FTPSiteGroupBox.Location = new System.Drawing.Point(8, 0);
			this.FTPSiteGroupBox.Name = "FTPSiteGroupBox";
			this.FTPSiteGroupBox.Size = new System.Drawing.Size(440, 170);
			this.FTPSiteGroupBox.TabIndex = 0;
			this.FTPSiteGroupBox.TabStop = false;
			this.FTPSiteGroupBox.Text = "FTP Site";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(37, 151);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(290, 13);
			this.label6.TabIndex = 9;
			this.label6.Text = "Zip files will be created and remain in the temporary directory";
			// 
			// CheckBoxDoNotSend
			// 
			this.CheckBoxDoNotSend.AutoSize = true;
			this.CheckBoxDoNotSend.Location = new System.Drawing.Point(11, 133);
			this.CheckBoxDoNotSend.Name = "CheckBoxDoNotSend";
			this.CheckBoxDoNotSend.Size = new System.Drawing.Size(143, 17);
			this.CheckBoxDoNotSend.TabIndex = 8;
			this.CheckBoxDoNotSend.Text = "Do Not FTP Zipped Files";
			this.CheckBoxDoNotSend.UseVisualStyleBackColor = true;
			this.CheckBoxDoNotSend.CheckedChanged += new System.EventHandler(this.CheckBoxDoNotSend_CheckedChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(95, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(34, 20);
			this.label5.TabIndex = 7;
			this.label5.Text = "ftp:// ";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// zipLocGroupBox
			// 
			this.zipLocGroupBox.Controls.Add(this.defaultZipLoc);
			this.zipLocGroupBox.Controls.Add(this.zipLocTextBox);
			this.zipLocGroupBox.Controls.Add(this.label4);
			this.zipLocGroupBox.Location = new System.Drawing.Point(8, 176);
			this.zipLocGroupBox.Name = "zipLocGroupBox";
			this.zipLocGroupBox.Size = new System.Drawing.Size(440, 80);
			this.zipLocGroupBox.TabIndex = 1;
			this.zipLocGroupBox.TabStop = false;
			this.zipLocGroupBox.Text = "Program Settings";
			// 
			// defaultZipLoc
			// 
			this.defaultZipLoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.defaultZipLoc.Location = new System.Drawing.Point(304, 48);
			this.defaultZipLoc.Name = "defaultZipLoc";
			this.defaultZipLoc.Size = new System.Drawing.Size(128, 24);
			this.defaultZipLoc.TabIndex = 7;
			this.defaultZipLoc.Text = "Reset to Defaults";
			this.defaultZipLoc.Click += new System.EventHandler(this.defaultZipLoc_Click);
			// 
			// zipLocTextBox
			// 
			this.zipLocTextBox.Location = new System.Drawing.Point(160, 24);
			this.zipLocTextBox.Name = "zipLocTextBox";
			this.zipLocTextBox.Size = new System.Drawing.Size(272, 20);
			this.zipLocTextBox.TabIndex = 5;
			this.zipLocTextBox.TextChanged += new System.EventHandler(this.zipLocTextBox_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(152, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Folder to use for zipping files";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// activeButton
			// 
			this.activeButton.Location = new System.Drawing.Point(28, 16);
			this.activeButton.Name = "activeButton";
			this.activeButton.Size = new System.Drawing.Size(60, 24);
			this.activeButton.TabIndex = 9;
			this.activeButton.Text = "Active";
			// 
			// passiveButton
			// 
			this.passiveButton.Location = new System.Drawing.Point(96, 16);
			this.passiveButton.Name = "passiveButton";
			this.passiveButton.Size = new System.Drawing.Size(64, 24);
			this.passiveButton.TabIndex = 10;
			this.passiveButton.Text = "Passive";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBoxBypassProxy);
			this.groupBox1.Controls.Add(this.passiveButton);
			this.groupBox1.Controls.Add(this.activeButton);
			this.groupBox1.Location = new System.Drawing.Point(8, 312);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 48);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "FTP Connection Type";
			// 
			// checkBoxBypassProxy
			// 
			this.checkBoxBypassProxy.AutoSize = true;
			this.checkBoxBypassProxy.Location = new System.Drawing.Point(323, 21);
			this.checkBoxBypassProxy.Name = "checkBoxBypassProxy";
			this.checkBoxBypassProxy.Size = new System.Drawing.Size(89, 17);
			this.checkBoxBypassProxy.TabIndex = 11;
			this.checkBoxBypassProxy.Text = "Bypass Proxy";
			this.checkBoxBypassProxy.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.labelTestUploadPath);
			this.groupBox2.Controls.Add(this.testLine);
			this.groupBox2.Location = new System.Drawing.Point(8, 264);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(440, 48);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Test Upload Path";
			// 
			// labelTestUploadPath
			// 
			this.labelTestUploadPath.Location = new System.Drawing.Point(8, 16);
			this.labelTestUploadPath.Name = "labelTestUploadPath";
			this.labelTestUploadPath.Size = new System.Drawing.Size(192, 20);
			this.labelTestUploadPath.TabIndex = 7;
			this.labelTestUploadPath.Text = "ftp://www.calledor.example/webdata/";
			this.labelTestUploadPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// testLine
			// 
			this.testLine.Location = new System.Drawing.Point(200, 16);
			this.testLine.Name = "testLine";
			this.testLine.Size = new System.Drawing.Size(224, 20);
			this.testLine.TabIndex = 6;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkBoxUseSecureFTP);
			this.groupBox3.Controls.Add(this.radioButtonAlt);
			this.groupBox3.Controls.Add(this.radioButtonOld);
			this.groupBox3.Controls.Add(this.radioButtonNew);
			this.groupBox3.Location = new System.Drawing.Point(8, 366);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(440, 76);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "FTP Method";
			// 
			// radioButtonAlt
			// 
			this.radioButtonAlt.Location = new System.Drawing.Point(183, 16);
			this.radioButtonAlt.Name = "radioButtonAlt";
			this.radioButtonAlt.Size = new System.Drawing.Size(140, 24);
			this.radioButtonAlt.TabIndex = 11;
			this.radioButtonAlt.Text = "Alternate FTP Method";
			this.toolTip1.SetToolTip(this.radioButtonAlt, "Uses BRALANOR Framework Alternate Method (Win32)");
			// 
			// radioButtonOld
			// 
			this.radioButtonOld.Location = new System.Drawing.Point(323, 16);
			this.radioButtonOld.Name = "radioButtonOld";
			this.radioButtonOld.Size = new System.Drawing.Size(111, 24);
			this.radioButtonOld.TabIndex = 10;
			this.radioButtonOld.Text = "Old FTP Method";
			this.toolTip1.SetToolTip(this.radioButtonOld, "Uses FTP Client\'s Old Method of FTP");
			// 
			// radioButtonNew
			// 
			this.radioButtonNew.Checked = true;
			this.radioButtonNew.Location = new System.Drawing.Point(4, 16);
			this.radioButtonNew.Name = "radioButtonNew";
			this.radioButtonNew.Size = new System.Drawing.Size(180, 24);
			this.radioButtonNew.TabIndex = 9;
			this.radioButtonNew.TabStop = true;
			this.radioButtonNew.Text = "Preferred FTP Method (default)";
			this.toolTip1.SetToolTip(this.radioButtonNew, "Uses BRALANOR Framework Preferred Method");
			// 
			// checkBoxUseSecureFTP
			// 
			this.checkBoxUseSecureFTP.AutoSize = true;
			this.checkBoxUseSecureFTP.Location = new System.Drawing.Point(11, 46);
			this.checkBoxUseSecureFTP.Name = "checkBoxUseSecureFTP";
			this.checkBoxUseSecureFTP.Size = new System.Drawing.Size(105, 17);
			this.checkBoxUseSecureFTP.TabIndex = 12;
			this.checkBoxUseSecureFTP.Text = "Use Secure FTP";
			this.checkBoxUseSecureFTP.UseVisualStyleBackColor = true;
			// 
			// FTPSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(450, 484);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.zipLocGroupBox);
			this.Controls.Add(this.FTPSiteGroupBox);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FTPSetup";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setup FTP Client";
			this.Load += new System.EventHandler(this.FTPSetup_Load);
			this.FTPSiteGroupBox.ResumeLayout(false);
			this.FTPSiteGroupBox.PerformLayout();
			this.zipLocGroupBox.ResumeLayout(false);
			this.zipLocGroupBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rethrows the exception it is given, so the callers' catch blocks do not stop the error;
		/// only their finally blocks still run and close the connection.
		/// </summary>
		public static void HandleException(Exception ex)
		{
			throw(ex);
		}

		/// <summary>
		/// Only the text boxes change here; nothing reaches the database until Ok is clicked.
		/// </summary>
		private void defaults_Click(object sender, System.EventArgs e)
		{
			username.Text = "default";
			password.Text = "default";
			url.Text = "ftp.calledor.example";
		}

		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes with that result once this handler
		/// returns normally.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = connectionString;
			try
			{
				conn.Open();
				// OLE DB binds ? placeholders by position, not by the @ names, so parameters must
				// be added in the same order as the ? marks. Only rows whose Default column is No
				// are updated; with no such row nothing is written.
				String queryString = "UPDATE FTPLogin SET UserName=?, Password1=?, URL=? WHERE Default=No";
				OleDbCommand command = new OleDbCommand(queryString, conn);
				command.Parameters.AddWithValue("@UserName", username.Text);
				command.Parameters.AddWithValue("@Password1", password.Text);
				command.Parameters.AddWithValue("@URL", url.Text);
				command.ExecuteNonQuery();

				// The App row with AppID -1 holds the directory shown in testLine, the same row
				// FTPSetup_Load reads.
				queryString = "UPDATE App SET FTPDirectory=? WHERE AppID=-1";
				command = new OleDbCommand(queryString, conn);
				command.Parameters.AddWithValue("@FTPDirectory", testLine.Text);
				command.ExecuteNonQuery();
			}	
			catch (Exception exc)
			{
				HandleException(exc);
			}
			finally
			{
				conn.Close();
			}
			// Runs after the connection above is closed and opens its own; if an update threw, the
			// rethrow means this line is never reached.
			SaveSettings();
		}

		private void FTPSetup_Load(object sender, System.EventArgs e)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = connectionString;
			try
			{
				conn.Open();
				String queryString = "SELECT * FROM FTPLogin WHERE Default=No";
				OleDbCommand command = new OleDbCommand(queryString, conn);
				OleDbDataReader reader = command.ExecuteReader();
				// Only the first matching row is used, and columns are read by ordinal (1 user
				// name, 2 password, 3 URL), so the column order of FTPLogin matters.
				if (reader.Read())
				{
					username.Text = reader.GetString(1);
					password.Text = reader.GetString(2);
					url.Text = reader.GetString(3);
				}
				reader.Close();

				queryString = "SELECT FTPDirectory FROM App WHERE AppID=-1";
				command = new OleDbCommand(queryString, conn);
				reader = command.ExecuteReader();
				if (reader.Read())
				{
					// A null directory clears the box rather than keeping the designer's empty
					// text or a previous value.
					if (!reader.IsDBNull(0))
					{
						testLine.Text = reader.GetString(0);
					}
					else
					{
						testLine.Text = "";
					}
				}
				reader.Close();
			}	
			catch (Exception exc)
			{
				HandleException(exc);
			}
			finally
			{
				conn.Close();
			}
			// Called last because it also sets the upload path label from the FTPLogin URL and may
			// save settings.
			LoadSettings();
		}

		private void defaultZipLoc_Click(object sender, System.EventArgs e)
		{
			// Path.GetTempPath returns the user's temporary folder; SaveSettings then writes every
			// setting, not only the zip location.
			zipLocTextBox.Text = Path.GetTempPath();
			SaveSettings();
		}

		/// <summary>
		/// Each key except FTPMode is deleted then inserted, leaving exactly one row for that key.
		/// FTPMode is only updated, so without an existing FTPMode row the mode is not stored.
		/// </summary>
		private void SaveSettings()
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = connectionString;
			try
			{
				conn.Open();

				String queryString = "DELETE FROM Settings WHERE Setting='ZipLocation'";
				OleDbCommand command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();
				
				queryString = "INSERT INTO Settings (SettingValue, Setting) VALUES(?, 'ZipLocation')";
				command = new OleDbCommand(queryString, conn);
				command.Parameters.AddWithValue("@SettingValue", zipLocTextBox.Text);
				command.ExecuteNonQuery();

				// Passive unless Active is checked, so if neither radio button is checked, Passive
				// is stored.
				String ftpMode = "Passive";
				if(activeButton.Checked)
				{
					ftpMode = "Active";
				}

				queryString = "UPDATE Settings SET SettingValue='" + ftpMode + "' WHERE Setting='FTPMode'";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();

				// The strings New, Old and Win32 are the values LoadSettings compares against; the
				// Alternate button maps to Win32.
				String ftpMethod = "New";
				if(radioButtonOld.Checked)
				{
					ftpMethod = "Old";
				}
				else if(radioButtonAlt.Checked)
				{
					ftpMethod = "Win32";
				}

				queryString = "DELETE FROM Settings WHERE Setting='UseOldFTP'";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();
				
				queryString = "INSERT INTO Settings (SettingValue, Setting) VALUES('" + ftpMethod + "', 'UseOldFTP')";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();

				queryString = "DELETE FROM Settings WHERE Setting='BypassProxy'";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();
				
				// Booleans are stored as the text True or False, which LoadSettings matches
				// exactly.
				queryString = "INSERT INTO Settings (SettingValue, Setting) VALUES('" + (checkBoxBypassProxy.Checked ? "True" : "False") + "', 'BypassProxy')";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();

				queryString = "DELETE FROM Settings WHERE Setting='DoNotSend'";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();
				
				queryString = "INSERT INTO Settings (SettingValue, Setting) VALUES('" + (CheckBoxDoNotSend.Checked ? "True" : "False") + "', 'DoNotSend')";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();

				queryString = "DELETE FROM Settings WHERE Setting='UseSecureFtp'";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();
				
				queryString = "INSERT INTO Settings (SettingValue, Setting) VALUES('" + (checkBoxUseSecureFTP.Checked ? "True" : "False") + "', 'UseSecureFtp')";
				command = new OleDbCommand(queryString, conn);
				command.ExecuteNonQuery();
			}	
			catch (Exception exc)
			{
				HandleException(exc);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Every Settings row is read, with column 1 as the key and column 2 as the value. Unknown
		/// keys are ignored, and if a key appears more than once the last row read wins.
		/// </summary>
		private void LoadSettings()
		{
			// Tracks whether any UseSecureFtp row exists, so a missing row can turn secure FTP on
			// after the loop.
			Boolean secureFtpSettingFound = false;

			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = connectionString;
			try
			{
				conn.Open();
				String queryString = "SELECT * FROM Settings";
				OleDbCommand command = new OleDbCommand(queryString, conn);
				OleDbDataReader reader = command.ExecuteReader();
				while(reader.Read())
				{
					if(reader.GetString(1) == "ZipLocation")
					{
						if(!reader.IsDBNull(2))
						{
							zipLocTextBox.Text = reader.GetString(2);
						}
					}
					
					if(reader.GetString(1) == "FTPMode")
					{
						if(!reader.IsDBNull(2))
						{
							// Any value other than exactly Active, such as active or an empty
							// string, selects Passive.
							if(reader.GetString(2) == "Active")
							{
								activeButton.Checked = true;
							}
							else
							{
								passiveButton.Checked = true;
							}
						}
					}

					if(reader.GetString(1) == "UseOldFTP")
					{
						if(!reader.IsDBNull(2))
						{
							// All three buttons are set explicitly so exactly one ends up checked
							// whatever the prior state; any value other than Old or Win32 selects
							// the preferred method.
							if(reader.GetString(2) == "Old")
							{
								radioButtonOld.Checked = true;
								radioButtonAlt.Checked = false;
								radioButtonNew.Checked = false;
							}
							else if(reader.GetString(2) == "Win32")
							{
								radioButtonNew.Checked = false;
								radioButtonOld.Checked = false;
								radioButtonAlt.Checked = true;
							}
							else
							{
								radioButtonNew.Checked = true;
								radioButtonOld.Checked = false;
								radioButtonAlt.Checked = false;
							}
						}
					}

					if(reader.GetString(1) == "BypassProxy")
					{
						if(!reader.IsDBNull(2))
						{
							if(reader.GetString(2) == "True")
							{
								checkBoxBypassProxy.Checked = true;
							}
							else
							{
								checkBoxBypassProxy.Checked = false;
							}
						}
					}
					if(reader.GetString(1) == "DoNotSend")
					{
						if(!reader.IsDBNull(2))
						{
							if(reader.GetString(2) == "True")
							{
								CheckBoxDoNotSend.Checked = true;
							}
							else
							{
								CheckBoxDoNotSend.Checked = false;
							}
						}
					}
					
					if(reader.GetString(1) == "UseSecureFtp")
					{
						secureFtpSettingFound = true;
						if(!reader.IsDBNull(2))
						{
							if(reader.GetString(2) == "True")
							{
								checkBoxUseSecureFTP.Checked = true;
							}
							else
							{
								checkBoxUseSecureFTP.Checked = false;
							}
						}
						else
						{
							// A null value checks the box, matching the default for a missing row.
							checkBoxUseSecureFTP.Checked = true;
						}
					}
				}
				reader.Close();

				
				try
				{
					queryString = "SELECT URL FROM FTPLogin WHERE Default=No";
					command = new OleDbCommand(queryString, conn);
					reader = command.ExecuteReader();
					while(reader.Read())
					{
						if(!reader.IsDBNull(0))
						{
							labelTestUploadPath.Text = "ftp://" + reader.GetString(0) + "/webdata/";
						}	
					}
					reader.Close();
				}
				catch
				{
					labelTestUploadPath.Text = "ftp://www.calledor.example/webdata/";
				}
			}	
			catch (Exception exc)
			{
				HandleException(exc);
			}
			finally
			{
				conn.Close();
			}

			
			// An empty zip folder falls back to the temp folder; that handler saves all settings,
			// so opening the dialog can write to Settings.
			if(zipLocTextBox.Text == null || zipLocTextBox.Text.Length <= 0)
			{
				defaultZipLoc_Click(null, null);
			}
			
			// Setting Checked during loading raises CheckedChanged only when the value changes, so
			// this call also covers the unchanged, unchecked case.
			ToggleFTPSettingsEnabled(!CheckBoxDoNotSend.Checked);

			// secure FTP is on by default
			if(!secureFtpSettingFound)
			{
				checkBoxUseSecureFTP.Checked = true;
			}
		}

		private void zipLocTextBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Keeps the login fields disabled while zipped files are not to be sent.
		/// </summary>
		private void CheckBoxDoNotSend_CheckedChanged(object sender, System.EventArgs e)
		{
			ToggleFTPSettingsEnabled(!CheckBoxDoNotSend.Checked);
		}

		/// <summary>
		/// Only the login fields and their reset button are affected; mode, method, proxy, secure
		/// FTP and upload path stay editable.
		/// </summary>
		private void ToggleFTPSettingsEnabled(Boolean show)
		{
			url.Enabled = show;
			username.Enabled = show;
			password.Enabled = show;
			defaults.Enabled = show;
		}
	}
}
