namespace IxroZa
{
	using System;
	using System.Collections.Generic;
	using System.Data.OleDb;
	using System.Windows.Forms;

	/// <summary>
	/// Dialog for choosing which programs of a unit the service sends (App.Active). Only active
	/// programs are listed in the main window and scheduled by the service.
	/// </summary>
	public class SetActiveServices : Form
	{
		private Label labelPrograms;
		private CheckedListBox checkedListBoxPrograms;
		private Button buttonOk;
		private Button buttonCancel;
		private string connectionString;
		private int unitID = 1;
		/// <summary>
		/// The AppID of each list entry, by position.
		/// </summary>
		private List<int> appIDs = new List<int>();

		public SetActiveServices(string connectionString, int unitID)
		{
			InitializeComponent();
			this.connectionString = connectionString;
			this.unitID = unitID;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPrograms = new System.Windows.Forms.Label();
			this.checkedListBoxPrograms = new System.Windows.Forms.CheckedListBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPrograms
			// 
			this.labelPrograms.Location = new System.Drawing.Point(8, 8);
			this.labelPrograms.Name = "labelPrograms";
			this.labelPrograms.Size = new System.Drawing.Size(272, 16);
			this.labelPrograms.Text = "Programs to send for this unit:";
			// 
			// checkedListBoxPrograms
			// 
			this.checkedListBoxPrograms.CheckOnClick = true;
			this.checkedListBoxPrograms.Location = new System.Drawing.Point(8, 28);
			this.checkedListBoxPrograms.Name = "checkedListBoxPrograms";
			this.checkedListBoxPrograms.Size = new System.Drawing.Size(272, 214);
			this.checkedListBoxPrograms.TabIndex = 0;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOk.Location = new System.Drawing.Point(124, 252);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 24);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.Location = new System.Drawing.Point(205, 252);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// SetActiveServices
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(288, 284);
			this.Controls.Add(this.labelPrograms);
			this.Controls.Add(this.checkedListBoxPrograms);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetActiveServices";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Active Programs";
			this.Load += new System.EventHandler(this.SetActiveServices_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lists every program of the unit but AppID -1, the connection test channel.
		/// </summary>
		private void SetActiveServices_Load(object sender, System.EventArgs e)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = this.connectionString;
			try
			{
				conn.Open();

				// Each row adds its AppID and its list entry together, so appIDs[n] belongs to
				// item n. AppID -1 is kept out of the list and so is never updated by OK.
				OleDbCommand command = new OleDbCommand("SELECT AppID, AppName, Active FROM App WHERE UnitID=? AND AppID<>-1 ORDER BY AppName", conn);
				command.Parameters.AddWithValue("@UnitID", this.unitID);
				OleDbDataReader reader = command.ExecuteReader();
				while(reader.Read())
				{
					this.appIDs.Add(Convert.ToInt32(reader["AppID"]));
					// Column 2 is Active in this SELECT; a NULL Active shows unchecked.
					bool active = !reader.IsDBNull(2) && Convert.ToBoolean(reader["Active"]);
					this.checkedListBoxPrograms.Items.Add(Convert.ToString(reader["AppName"]), active);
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

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			OleDbConnection conn = new OleDbConnection();
			conn.ConnectionString = this.connectionString;
			try
			{
				conn.Open();

				// Every listed row is written back, whether or not its check changed.
				for(int n = 0; n < this.appIDs.Count; n++)
				{
					// UnitID is matched as well, so only this unit's row for the AppID changes.
					OleDbCommand command = new OleDbCommand("UPDATE App SET Active=? WHERE AppID=? AND UnitID=?", conn);
					command.Parameters.AddWithValue("@Active", this.checkedListBoxPrograms.GetItemChecked(n));
					command.Parameters.AddWithValue("@AppID", this.appIDs[n]);
					command.Parameters.AddWithValue("@UnitID", this.unitID);
					command.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				// The dialog still closes with OK after an error, because buttonOk carries
				// DialogResult.OK.
				MainForm.HandleException(ex);
			}
			finally
			{
				conn.Close();
			}
		}
	}
}
