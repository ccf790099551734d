/*
 * Lets the user choose where a copy goes: either a new database name typed into the text box, or
 * an existing database from the inherited list. Two radio buttons decide which input is active,
 * through Enabled bindings that only the public constructor sets up. SelectDatabase overrides the
 * base selection step and checks the choice. On success it sets DatabaseName, NewDatabase and
 * DialogResult. On any failure it shows an error balloon on the offending control and leaves the
 * dialog unaccepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.UserInterface;
using MelveTor.Data.SqlClient;
using MelveTor.Exceptions;
using MelveTor.Tools;

namespace LanbeLia.Database
{
	public class CopyToDatabase : SelectDatabaseDialog
	{
		private IContainer components;
		private LanbeLia.Controls.Common.BRadioButton rbNewDB;
		private LanbeLia.Controls.Common.BRadioButton rbExistingDB;
		private LanbeLia.Controls.Common.BTextBox tbNewDBName;
		private bool _NewDatabase;
		/// <summary>
		/// The database that cannot be picked as the target in existing-database mode; it is
		/// compared with plain string equality, so the match is case-sensitive.
		/// </summary>
		string selectedDBName;

		#region Properties

		public bool NewDatabase
		{
			get { return _NewDatabase; }

			set
			{
				if (_NewDatabase == value)
					return;

				_NewDatabase = value;
			}
		}

		#endregion

		/// <summary>
		/// Passes empty values to the base and skips the Enabled bindings and the default radio
		/// state, leaving the controls as the designer set them.
		/// </summary>
		private CopyToDatabase(string selectedDBName)
			: base(String.Empty, string.Empty, string.Empty, string.Empty,
			MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL, MelveTor.ApplicationType.BCM, String.Empty)
		{
			InitializeComponent();
			this.selectedDBName = selectedDBName;
		}

		public CopyToDatabase(string instructions, string server, string login, string password, MelveTor.Data.SqlClient.DatabaseType databaseType, MelveTor.ApplicationType application, string excludeDatabase, string selectedDBName)
			: base(instructions, server, login, password, databaseType, application, excludeDatabase)
		{
			InitializeComponent();
			this.selectedDBName = selectedDBName;
			// Enabled follows Checked, so the name box works only in new-database mode, and the
			// list and warning label only in existing-database mode; checking rbNewDB afterwards
			// opens the dialog in new-database mode.
			this.tbNewDBName.DataBindings.Add("Enabled", this.rbNewDB, "Checked");
			this.lbDatabaseList.DataBindings.Add("Enabled", this.rbExistingDB, "Checked");
			this.lbInstructions.DataBindings.Add("Enabled", this.rbExistingDB, "Checked");
			this.rbNewDB.Checked = true;
			this.rbExistingDB.Checked = false;
		}

		private void CopyToDatabase_Click(object sender, EventArgs e)
		{
			// Runs when the form surface is clicked; with an empty list it forces new-database
			// mode back on and points an info balloon at the existing-database option.
			if (this.lbDatabaseList.Items.Count == 0)
			{
				this.rbNewDB.Checked = true;
				this.rbExistingDB.Checked = false;
				string heading = "No Existing Databases";
				string comment = "There are no existing databases.  You must enter a new database name.";
				BalloonTip bt1 = BalloonTip.GetBallonTip();
				bt1.Format(this.rbExistingDB, BalloonTipType.MessageBalloon, comment, heading, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
				bt1.Show();
			}
		}

		protected override void SelectDatabase()
		{
			// Cancel is the default so every early return leaves the dialog unaccepted; in
			// existing mode with no selection (SelectedIndex -1) the method falls through silently
			// with Cancel.
			DialogResult = DialogResult.Cancel;

			if (rbExistingDB.Checked)
			{
				if (lbDatabaseList.SelectedIndex >= 0)
				{
					DatabaseName = lbDatabaseList.Items[lbDatabaseList.SelectedIndex].ToString();

					// The ordinal, case-sensitive == means "Sales" would not be blocked when the
					// active database is "sales".
					if (DatabaseName == this.selectedDBName)
					{
						string comment = "You cannot copy into the currently active database.";
						string heading = "Error";
						BalloonTip bt = BalloonTip.GetBallonTip();
						bt.Format(this.lbDatabaseList, BalloonTipType.MessageBalloon, heading, comment,
							BalloonAlignment.BottomRight, BalloonTipIcon.Error);
						bt.Show();
						return;
					}

					// Setting DialogResult on a modal form closes it, so this path needs no
					// explicit Close.
					NewDatabase = false;
					DialogResult = DialogResult.OK;
					return;
				}
			}
			else
			{
				if (String.IsNullOrEmpty(tbNewDBName.Text.Trim()))
				{
					string comment = "You must specify a new database name.";
					string heading = "Error";
					BalloonTip bt = BalloonTip.GetBallonTip();
					bt.Format(this.tbNewDBName, BalloonTipType.MessageBalloon, heading, comment,
						BalloonAlignment.BottomRight, BalloonTipIcon.Error);
					bt.Show();
					return;
				}

				// The existing names are fetched from the server each time the dialog is accepted;
				// for example, "  sales " is trimmed, passed through StringTools.ToTitleCase, and
				// then rejected if any listed name matches it ignoring case, such as "SALES".
				LorreviaProvider lorreviaProvider = LorreviaProviderFactory.GetProvider(databaseType, application);
				string databaseName = tbNewDBName.Text.Trim();
				databaseName = StringTools.ToTitleCase(databaseName);

				List<string> list = lorreviaProvider.ListDatabases(server, login, password);
				if (list.Exists(delegate(string existing) { return String.Equals(existing, databaseName, StringComparison.OrdinalIgnoreCase); }))
				{
					string comment = "The Database '" + databaseName + "' already exists.  Please enter a different name.";
					string heading = "Error";
					BalloonTip bt = BalloonTip.GetBallonTip();
					bt.Format(this.tbNewDBName, BalloonTipType.MessageBalloon, heading, comment,
						BalloonAlignment.BottomRight, BalloonTipIcon.Error);
					bt.Show();
					return;
				}

				NewDatabase = true;
				DialogResult = DialogResult.OK;
				// DatabaseName takes the raw text box text, untrimmed and unconverted, not the
				// value checked above.
				DatabaseName = tbNewDBName.Text;
				this.Close();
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

		private void InitializeComponent()
		{
			this.rbNewDB = new LanbeLia.Controls.Common.BRadioButton();
			this.rbExistingDB = new LanbeLia.Controls.Common.BRadioButton();
			this.tbNewDBName = new LanbeLia.Controls.Common.BTextBox();
			this.SuspendLayout();
			// 
			// lbDatabaseList
			// 
			this.lbDatabaseList.Location = new System.Drawing.Point(30, 115);
			this.lbDatabaseList.Size = new System.Drawing.Size(291, 199);
			// 
			// okCancel1
			// 
			this.okCancel1.Location = new System.Drawing.Point(162, 343);
			// 
			// bevelLine1
			// 
			this.bevelLine1.Location = new System.Drawing.Point(12, 335);
			this.bevelLine1.Size = new System.Drawing.Size(326, 2);
			// 
			// lbInstructions
			// 
			this.lbInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbInstructions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbInstructions.ForeColor = System.Drawing.Color.Red;
			this.lbInstructions.Location = new System.Drawing.Point(30, 83);
			this.lbInstructions.Text = "Warning: Copying into an existing database will erase all of the data in that dat" +
				"abase!";
			// 
			// rbNewDB
			// 
			this.rbNewDB.AutoSize = true;
			this.rbNewDB.BackColor = System.Drawing.Color.Transparent;
			this.rbNewDB.ForeColor = System.Drawing.Color.DodgerBlue;
			this.rbNewDB.Location = new System.Drawing.Point(11, 12);
			this.rbNewDB.Name = "rbNewDB";
			this.rbNewDB.SelectedValue = null;
			this.rbNewDB.Size = new System.Drawing.Size(134, 17);
			this.rbNewDB.TabIndex = 4;
			this.rbNewDB.TabStop = true;
			this.rbNewDB.Text = "Copy to new database";
			this.rbNewDB.UseVisualStyleBackColor = true;
			this.rbNewDB.Value = "Copy to new database";
			// 
			// rbExistingDB
			// 
			this.rbExistingDB.AutoSize = true;
			this.rbExistingDB.BackColor = System.Drawing.Color.Transparent;
			this.rbExistingDB.ForeColor = System.Drawing.Color.DodgerBlue;
			this.rbExistingDB.Location = new System.Drawing.Point(12, 62);
			this.rbExistingDB.Name = "rbExistingDB";
			this.rbExistingDB.SelectedValue = null;
			this.rbExistingDB.Size = new System.Drawing.Size(151, 17);
			this.rbExistingDB.TabIndex = 5;
			this.rbExistingDB.TabStop = true;
			this.rbExistingDB.Text = "Copy to existing database";
			this.rbExistingDB.UseVisualStyleBackColor = true;
			this.rbExistingDB.Value = "bRadioButton1";
			// 
			// tbNewDBName
			// 
			this.tbNewDBName.AssociatedLabel = null;
			this.tbNewDBName.AuditDisplayName = "";
			this.tbNewDBName.AuditDisplayNameOverride = false;
			this.tbNewDBName.BackColor = System.Drawing.SystemColors.Window;
			this.tbNewDBName.EmptyValueMessage = "";
			this.tbNewDBName.ForeColor = System.Drawing.Color.Maroon;
			this.tbNewDBName.Location = new System.Drawing.Point(30, 35);
			this.tbNewDBName.Name = "tbNewDBName";
			this.tbNewDBName.NotUniqueMessage = "";
			this.tbNewDBName.RequiredField = false;
			this.tbNewDBName.RequireUnique = false;
			this.tbNewDBName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbNewDBName.Size = new System.Drawing.Size(291, 21);
			this.tbNewDBName.TabIndex = 6;
			this.tbNewDBName.ValidateField = true;
			// 
			// CopyToDatabase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(350, 385);
			this.Controls.Add(this.tbNewDBName);
			this.Controls.Add(this.rbExistingDB);
			this.Controls.Add(this.rbNewDB);
			this.Name = "CopyToDatabase";
			this.Text = "Copy To Database";
			this.Click += new System.EventHandler(this.CopyToDatabase_Click);
			this.Controls.SetChildIndex(this.rbNewDB, 0);
			this.Controls.SetChildIndex(this.lbInstructions, 0);
			this.Controls.SetChildIndex(this.lbDatabaseList, 0);
			this.Controls.SetChildIndex(this.bevelLine1, 0);
			this.Controls.SetChildIndex(this.okCancel1, 0);
			this.Controls.SetChildIndex(this.rbExistingDB, 0);
			this.Controls.SetChildIndex(this.tbNewDBName, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
