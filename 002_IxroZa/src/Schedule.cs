/*
 * Lets the user view and edit one program's upload schedule row in an OLE DB database, keyed by
 * the app ID and unit ID passed to the constructor. On load, Daily is selected as a default, and
 * then the stored row, if there is one, sets the radio buttons, weekday boxes, day of month and
 * time. Each frequency radio button's CheckedChanged handler calls HideAll and then shows its own
 * detail panel, so setting Checked from code also swaps the panels. Ok writes the controls back to
 * that one row. Apply to All writes the same values to every row of the unit whose AppID is
 * positive, after a confirmation prompt.
 */
namespace IxroZa
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Dialog for setting up the upload schedule of a program.
	/// </summary>
	public class Schedule : Form
	{
		private GroupBox GroupBoxFrequency;
		private RadioButton RadioDaily;
		private RadioButton RadioWeekly;
		private RadioButton RadioMonthly;
		private GroupBox GroupBoxTime;
		private GroupBox GroupBoxFrequencyDetail;
		private Panel PanelWeekly;
		private CheckBox CheckBoxSun;
		private CheckBox CheckBoxMon;
		private CheckBox CheckBoxTues;
		private CheckBox CheckBoxWed;
		private CheckBox CheckBoxThur;
		private CheckBox CheckBoxFri;
		private CheckBox CheckBoxSat;
		private Panel PanelMonthly;
		private NumericUpDown NumericDayOfMonth;
		private Label label2;
		private DateTimePicker dateTimePicker1;
		private Label label3;
		private Button ButtonOk;
		private Button ButtonCancel;
		/// <summary>
		/// Identifies the unit whose rows are read and written; the constructor always replaces the
		/// initial 1.
		/// </summary>
		private int unitID = 1;
		private string connectionString;
		private Button ButtonApplyToAll;
		private Label label1;
		private Panel PanelDaily;
		/// <summary>
		/// Row key used by LoadScheduleFromDB and ButtonOk_Click; Apply to All ignores it and
		/// covers all positive AppIDs.
		/// </summary>
		private int appID;
		private RadioButton RadioNever;
  
		public Schedule(string connectionString, int appID, string appName, int unitID)
		{
			InitializeComponent();
			this.connectionString = connectionString;
            this.appID = appID;
			this.Text = "Set up Scheduling for " + appName;
			this.unitID = unitID;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Schedule));
			this.GroupBoxFrequency = new System.Windows.Forms.GroupBox();
			this.RadioMonthly = new System.Windows.Forms.RadioButton();
			this.RadioWeekly = new System.Windows.Forms.RadioButton();
			this.RadioDaily = new System.Windows.Forms.RadioButton();
			this.GroupBoxTime = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.GroupBoxFrequencyDetail = new System.Windows.Forms.GroupBox();
			this.PanelWeekly = new System.Windows.Forms.Panel();
			this.CheckBoxSat = new System.Windows.Forms.CheckBox();
			this.CheckBoxFri = new System.Windows.Forms.CheckBox();
			this.CheckBoxThur = new System.Windows.Forms.CheckBox();
			this.CheckBoxWed = new System.Windows.Forms.CheckBox();
			this.CheckBoxTues = new System.Windows.Forms.CheckBox();
			this.CheckBoxMon = new System.Windows.Forms.CheckBox();
			this.CheckBoxSun = new System.Windows.Forms.CheckBox();
			this.PanelMonthly = new System.Windows.Forms.Panel();
			this.NumericDayOfMonth = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.PanelDaily = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.ButtonOk = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonApplyToAll = new System.Windows.Forms.Button();
			this.RadioNever = new System.Windows.Forms.RadioButton();
			this.GroupBoxFrequency.SuspendLayout();
			this.GroupBoxTime.SuspendLayout();
			this.GroupBoxFrequencyDetail.SuspendLayout();
			this.PanelWeekly.SuspendLayout();
			this.PanelMonthly.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericDayOfMonth)).BeginInit();
			this.PanelDaily.SuspendLayout();
			this.SuspendLayout();
			// 
			// GroupBoxFrequency
			// 
			this.GroupBoxFrequency.Controls.Add(this.RadioNever);
			this.GroupBoxFrequency.Controls.Add(this.RadioMonthly);
			this.GroupBoxFrequency.Controls.Add(this.RadioWeekly);
			this.GroupBoxFrequency.Controls.Add(this.RadioDaily);
			this.GroupBoxFrequency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GroupBoxFrequency.Location = new System.Drawing.Point(8, 8);
			this.GroupBoxFrequency.Name = "GroupBoxFrequency";
			this.GroupBoxFrequency.Size = new System.Drawing.Size(96, 117);
			this.GroupBoxFrequency.TabIndex = 0;
			this.GroupBoxFrequency.TabStop = false;
			this.GroupBoxFrequency.Text = "Frequency";
			// 
			// RadioMonthly
			// 
			this.RadioMonthly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RadioMonthly.Location = new System.Drawing.Point(16, 64);
			this.RadioMonthly.Name = "RadioMonthly";
			this.RadioMonthly.Size = new System.Drawing.Size(64, 16);
			this.RadioMonthly.TabIndex = 2;
			this.RadioMonthly.Text = "Monthly";
			this.RadioMonthly.CheckedChanged += new System.EventHandler(this.RadioMonthly_CheckedChanged);
			// 
			// RadioWeekly
			// 
			this.RadioWeekly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RadioWeekly.Location = new System.Drawing.Point(16, 40);
			this.RadioWeekly.Name = "RadioWeekly";
			this.RadioWeekly.Size = new System.Drawing.Size(64, 16);
			this.RadioWeekly.TabIndex = 1;
			this.RadioWeekly.Text = "Custom";
			this.RadioWeekly.CheckedChanged += new System.EventHandler(this.RadioWeekly_CheckedChanged);
			// 
			// RadioDaily
			// 
			this.RadioDaily.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RadioDaily.Location = new System.Drawing.Point(16, 16);
			this.RadioDaily.Name = "RadioDaily";
			this.RadioDaily.Size = new System.Drawing.Size(56, 16);
			this.RadioDaily.TabIndex = 0;
			this.RadioDaily.Text = "Daily";
			this.RadioDaily.CheckedChanged += new System.EventHandler(this.RadioDaily_CheckedChanged);
			// 
			// GroupBoxTime
			// 
			this.GroupBoxTime.Controls.Add(this.label3);
			this.GroupBoxTime.Controls.Add(this.dateTimePicker1);
			this.GroupBoxTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GroupBoxTime.Location = new System.Drawing.Point(8, 131);
			this.GroupBoxTime.Name = "GroupBoxTime";
			this.GroupBoxTime.Size = new System.Drawing.Size(320, 48);
			this.GroupBoxTime.TabIndex = 2;
			this.GroupBoxTime.TabStop = false;
			this.GroupBoxTime.Text = "Time of Day";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "Occurs at";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePicker1.Location = new System.Drawing.Point(80, 16);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.ShowUpDown = true;
			this.dateTimePicker1.Size = new System.Drawing.Size(96, 20);
			this.dateTimePicker1.TabIndex = 1;
			this.dateTimePicker1.Value = new System.DateTime(2004, 5, 6, 0, 0, 0, 0);
			// 
			// GroupBoxFrequencyDetail
			// 
			this.GroupBoxFrequencyDetail.Controls.Add(this.PanelWeekly);
			this.GroupBoxFrequencyDetail.Controls.Add(this.PanelMonthly);
			this.GroupBoxFrequencyDetail.Controls.Add(this.PanelDaily);
			this.GroupBoxFrequencyDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GroupBoxFrequencyDetail.Location = new System.Drawing.Point(112, 8);
			this.GroupBoxFrequencyDetail.Name = "GroupBoxFrequencyDetail";
			this.GroupBoxFrequencyDetail.Size = new System.Drawing.Size(216, 88);
			this.GroupBoxFrequencyDetail.TabIndex = 1;
			this.GroupBoxFrequencyDetail.TabStop = false;
			this.GroupBoxFrequencyDetail.Text = "groupBox1";
			// 
			// PanelWeekly
			// 
			this.PanelWeekly.Controls.Add(this.CheckBoxSat);
			this.PanelWeekly.Controls.Add(this.CheckBoxFri);
			this.PanelWeekly.Controls.Add(this.CheckBoxThur);
			this.PanelWeekly.Controls.Add(this.CheckBoxWed);
			this.PanelWeekly.Controls.Add(this.CheckBoxTues);
			this.PanelWeekly.Controls.Add(this.CheckBoxMon);
			this.PanelWeekly.Controls.Add(this.CheckBoxSun);
			this.PanelWeekly.Location = new System.Drawing.Point(8, 24);
			this.PanelWeekly.Name = "PanelWeekly";
			this.PanelWeekly.Size = new System.Drawing.Size(200, 48);
			this.PanelWeekly.TabIndex = 3;
			this.PanelWeekly.Visible = false;
			// 
			// CheckBoxSat
			// 
			this.CheckBoxSat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBoxSat.Location = new System.Drawing.Point(104, 32);
			this.CheckBoxSat.Name = "CheckBoxSat";
			this.CheckBoxSat.Size = new System.Drawing.Size(48, 16);
			this.CheckBoxSat.TabIndex = 6;
			this.CheckBoxSat.Text = "Sat";
			// 
			// CheckBoxFri
			// 
			this.CheckBoxFri.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBoxFri.Location = new System.Drawing.Point(56, 32);
			this.CheckBoxFri.Name = "CheckBoxFri";
			this.CheckBoxFri.Size = new System.Drawing.Size(48, 16);
			this.CheckBoxFri.TabIndex = 5;
			this.CheckBoxFri.Text = "Fri";
			// 
			// CheckBoxThur
			// 
			this.CheckBoxThur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBoxThur.Location = new System.Drawing.Point(8, 32);
			this.CheckBoxThur.Name = "CheckBoxThur";
			this.CheckBoxThur.Size = new System.Drawing.Size(48, 16);
			this.CheckBoxThur.TabIndex = 4;
			this.CheckBoxThur.Text = "Thur";
			// 
			// CheckBoxWed
			// 
			this.CheckBoxWed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBoxWed.Location = new System.Drawing.Point(152, 8);
			this.CheckBoxWed.Name = "CheckBoxWed";
			this.CheckBoxWed.Size = new System.Drawing.Size(48, 16);
			this.CheckBoxWed.TabIndex = 3;
			this.CheckBoxWed.Text = "Wed";
			// 
			// CheckBoxTues
			// 
			this.CheckBoxTues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBoxTues.Location = new System.Drawing.Point(104, 8);
			this.CheckBoxTues.Name = "CheckBoxTues";
			this.CheckBoxTues.Size = new System.Drawing.Size(48, 16);
			this.CheckBoxTues.TabIndex = 2;
			this.CheckBoxTues.Text = "Tues";
			// 
			// CheckBoxMon
			// 
			this.CheckBoxMon.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBoxMon.Location = new System.Drawing.Point(56, 8);
			this.CheckBoxMon.Name = "CheckBoxMon";
			this.CheckBoxMon.Size = new System.Drawing.Size(48, 16);
			this.CheckBoxMon.TabIndex = 1;
			this.CheckBoxMon.Text = "Mon";
			// 
			// CheckBoxSun
			// 
			this.CheckBoxSun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CheckBoxSun.Location = new System.Drawing.Point(8, 8);
			this.CheckBoxSun.Name = "CheckBoxSun";
			this.CheckBoxSun.Size = new System.Drawing.Size(48, 16);
			this.CheckBoxSun.TabIndex = 0;
			this.CheckBoxSun.Text = "Sun";
			// 
			// PanelMonthly
			// 
			this.PanelMonthly.Controls.Add(this.NumericDayOfMonth);
			this.PanelMonthly.Controls.Add(this.label2);
			this.PanelMonthly.Location = new System.Drawing.Point(152, 16);
			this.PanelMonthly.Name = "PanelMonthly";
			this.PanelMonthly.Size = new System.Drawing.Size(192, 48);
			this.PanelMonthly.TabIndex = 4;
			this.PanelMonthly.Visible = false;
			// 
			// NumericDayOfMonth
			// 
			this.NumericDayOfMonth.Location = new System.Drawing.Point(40, 16);
			this.NumericDayOfMonth.Maximum = new System.Decimal(new int[] {
            31,
            0,
            0,
            0});
			this.NumericDayOfMonth.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.NumericDayOfMonth.Name = "NumericDayOfMonth";
			this.NumericDayOfMonth.Size = new System.Drawing.Size(40, 20);
			this.NumericDayOfMonth.TabIndex = 0;
			this.NumericDayOfMonth.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "Day";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PanelDaily
			// 
			this.PanelDaily.Controls.Add(this.label1);
			this.PanelDaily.Location = new System.Drawing.Point(40, 80);
			this.PanelDaily.Name = "PanelDaily";
			this.PanelDaily.Size = new System.Drawing.Size(200, 48);
			this.PanelDaily.TabIndex = 6;
			this.PanelDaily.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 40);
			this.label1.TabIndex = 4;
			this.label1.Text = "Data will be uploaded Tues-Sat if Time of Day is AM, Mon-Fri if Time of Day is PM" +
				"";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ButtonOk
			// 
			this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ButtonOk.Location = new System.Drawing.Point(168, 195);
			this.ButtonOk.Name = "ButtonOk";
			this.ButtonOk.Size = new System.Drawing.Size(75, 23);
			this.ButtonOk.TabIndex = 4;
			this.ButtonOk.Text = "&Ok";
			this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ButtonCancel.Location = new System.Drawing.Point(256, 195);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 5;
			this.ButtonCancel.Text = "&Cancel";
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// ButtonApplyToAll
			// 
			this.ButtonApplyToAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ButtonApplyToAll.Location = new System.Drawing.Point(8, 195);
			this.ButtonApplyToAll.Name = "ButtonApplyToAll";
			this.ButtonApplyToAll.Size = new System.Drawing.Size(128, 23);
			this.ButtonApplyToAll.TabIndex = 3;
			this.ButtonApplyToAll.Text = "&Apply to All Programs";
			this.ButtonApplyToAll.Click += new System.EventHandler(this.ButtonApplyToAll_Click);
			// 
			// RadioNever
			// 
			this.RadioNever.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RadioNever.Location = new System.Drawing.Point(16, 86);
			this.RadioNever.Name = "RadioNever";
			this.RadioNever.Size = new System.Drawing.Size(64, 16);
			this.RadioNever.TabIndex = 3;
			this.RadioNever.Text = "Never";
			this.RadioNever.CheckedChanged += new System.EventHandler(this.radioNever_CheckedChanged);
			// 
			// Schedule
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 222);
			this.Controls.Add(this.ButtonApplyToAll);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOk);
			this.Controls.Add(this.GroupBoxFrequencyDetail);
			this.Controls.Add(this.GroupBoxTime);
			this.Controls.Add(this.GroupBoxFrequency);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Schedule";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.Schedule_Load);
			this.GroupBoxFrequency.ResumeLayout(false);
			this.GroupBoxTime.ResumeLayout(false);
			this.GroupBoxFrequencyDetail.ResumeLayout(false);
			this.PanelWeekly.ResumeLayout(false);
			this.PanelMonthly.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NumericDayOfMonth)).EndInit();
			this.PanelDaily.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void RadioDaily_CheckedChanged(object sender, System.EventArgs e)
		{
			// Daily Radio btn has been selected
			if (RadioDaily.Checked)
			{
				this.HideAll();
				GroupBoxFrequencyDetail.Text = "Daily";
				// The designer puts this panel at (40,80), low in the detail group box, so it is
				// moved to its display spot each time it is shown.
				PanelDaily.Location = new Point(4,24);
				PanelDaily.Visible = true;
			}
		}

		private void RadioWeekly_CheckedChanged(object sender, System.EventArgs e)
		{
			// Weekly Radio btn has been selected
			if (RadioWeekly.Checked)
			{
				this.HideAll();
				GroupBoxFrequencyDetail.Text = "Weekly";
				// No move is needed here because the designer already places the weekly panel at
				// (8,24).
				PanelWeekly.Visible = true;
			}
		}

		private void RadioMonthly_CheckedChanged(object sender, System.EventArgs e)
		{
			// Monthly Radio btn has been selected
			if (RadioMonthly.Checked)
			{
				this.HideAll();
				GroupBoxFrequencyDetail.Text = "Monthly";
				// The designer places this panel at (152,16), partly beyond the 216-pixel-wide
				// group box, so it is moved inside before being shown.
				PanelMonthly.Location = new Point(8,24);
				PanelMonthly.Visible = true;
			}
		}

		private void radioNever_CheckedChanged(object sender, System.EventArgs e)
		{
			// Never Radio btn has been selected
			if (RadioNever.Checked)
			{
				this.HideAll();
				// Never has no detail panel, so once the others are hidden only the caption
				// changes.
				GroupBoxFrequencyDetail.Text = "Never";
			}
		}

		/// <summary>
		/// Every frequency handler calls this first, so at most one detail panel is visible at a
		/// time.
		/// </summary>
		private void HideAll()
		{
			PanelDaily.Visible = false;
			PanelWeekly.Visible = false;
			PanelMonthly.Visible = false;
		}

		private void Schedule_Load(object sender, System.EventArgs e)
		{
			// Sets a default before the database read, so a panel and caption are showing even
			// when no row matches; setting Checked fires RadioDaily_CheckedChanged.
			RadioDaily.Checked = true;
			LoadScheduleFromDB();
		}

		private void LoadScheduleFromDB()
		{
			System.Data.OleDb.OleDbConnection myConnection=new System.Data.OleDb.OleDbConnection();
			myConnection.ConnectionString = connectionString;
			try
			{
				myConnection.Open();
				string strSQL;
				// OLE DB binds the ? placeholders by position, not by the names given to
				// AddWithValue, so parameters must be added in placeholder order.
				strSQL="SELECT * FROM Schedule WHERE AppID=? AND UnitID=?";
				System.Data.OleDb.OleDbCommand myCommand=new System.Data.OleDb.OleDbCommand(strSQL,myConnection);
				myCommand.Parameters.AddWithValue("@AppID", this.appID);
				myCommand.Parameters.AddWithValue("@UnitID", this.unitID);
				System.Data.OleDb.OleDbDataReader reader = myCommand.ExecuteReader();
				// Only the first matching row is used; with no row the controls keep their
				// defaults.
				if (reader.Read())
				{
					string frequency = reader.GetString(reader.GetOrdinal("Frequency"));
					// Each match sets Checked, which fires that button's handler to swap the
					// panels; an unrecognised string leaves Daily selected.
					if (frequency=="Daily")
						RadioDaily.Checked = true;
					if (frequency=="Weekly")
						RadioWeekly.Checked = true;
					if (frequency=="Monthly")
						RadioMonthly.Checked = true;
					if (frequency=="Never")
						RadioNever.Checked = true;

					// NumericDayOfMonth accepts only 1 to 31; a stored value outside that range
					// throws, which jumps to the catch below and skips the remaining fields.
					NumericDayOfMonth.Value = (Decimal)reader.GetInt32(reader.GetOrdinal("MonthWhichDay"));
					
					string days = reader.GetString(reader.GetOrdinal("WeekWhichDays"));
					// Stored text such as " Mon Wed " splits into "", "Mon", "Wed", "". Contains
					// compares whole entries, so the empty ones match nothing.
					string[] daysArray = days.Split(' ');
                    System.Collections.ArrayList daysAL = new System.Collections.ArrayList(daysArray);
					if(daysAL.Contains("Sun"))
						CheckBoxSun.Checked=true;
					if(daysAL.Contains("Mon"))
						CheckBoxMon.Checked=true;
					if(daysAL.Contains("Tues"))
						CheckBoxTues.Checked=true;
					if(daysAL.Contains("Wed"))
						CheckBoxWed.Checked=true;
					if(daysAL.Contains("Thur"))
						CheckBoxThur.Checked=true;
					if(daysAL.Contains("Fri"))
						CheckBoxFri.Checked=true;
					if(daysAL.Contains("Sat"))
						CheckBoxSat.Checked=true;

					// TimeOfDay is written as an "HH:mm:ss" string by the save handlers and read
					// back here as a DateTime; the picker shows only the time part.
					dateTimePicker1.Value = reader.GetDateTime(reader.GetOrdinal("TimeOfDay"));
				}
				reader.Close();
			}
			catch (System.Exception e)
			{
				// Failures in opening, querying or assigning to controls all land here, and the
				// controls keep whatever was set before the failure.
				MessageBox.Show("Failed to connect to Access Database.\n\n" + e.Message + " " + e.StackTrace);
			}
			finally
			{
				myConnection.Close();
			}
		}

		private void ButtonOk_Click(object sender, System.EventArgs e)
		{

			System.Data.OleDb.OleDbConnection myConnection=new System.Data.OleDb.OleDbConnection();
			myConnection.ConnectionString = connectionString;
			try
			{
			myConnection.Open();
			// Both strings start as one space. With no day checked, daysValue has length 1; with
			// only Mon checked it is " Mon ", length 5.
			string frequencyValue = " ";
			string daysValue = " ";

			if (RadioDaily.Checked)
				frequencyValue = "Daily";
			else if (RadioWeekly.Checked)
				frequencyValue = "Weekly";
			else if (RadioMonthly.Checked)
				frequencyValue = "Monthly";
			else if (RadioNever.Checked)
				frequencyValue = "Never";

			if (CheckBoxSun.Checked)
				daysValue += "Sun ";
			if (CheckBoxMon.Checked)
				daysValue += "Mon ";
			if (CheckBoxTues.Checked)
				daysValue += "Tues ";
			if (CheckBoxWed.Checked)
				daysValue += "Wed ";
			if (CheckBoxThur.Checked)
				daysValue += "Thur ";
			if (CheckBoxFri.Checked)
				daysValue += "Fri ";
			if (CheckBoxSat.Checked)
				daysValue += "Sat ";

			// A length of 1 or less therefore means no day box is checked, and days are required
			// only when Weekly is selected.
			if(RadioWeekly.Checked  && daysValue.Length <= 1)
			{
				MessageBox.Show("You must select at least one day of the week to send your data.",
					"Settings Invalid",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				// Setting None keeps the form open despite the button's designer DialogResult of
				// OK; the finally block still closes the connection on return.
				this.DialogResult=DialogResult.None;
				return;
			}

			
			string strSQL;
			strSQL="UPDATE Schedule SET Frequency=?, TimeOfDay=?, WeekWhichDays=?, MonthWhichDay=? WHERE AppID=? AND UnitID=?";
			
			System.Data.OleDb.OleDbCommand myCommand=new System.Data.OleDb.OleDbCommand(strSQL,myConnection);
			myCommand.Parameters.AddWithValue("@Frequency", frequencyValue);
			// The time is stored as 24-hour text, for example 2:30 PM becomes "14:30:00".
			myCommand.Parameters.AddWithValue("@TimeOfDay", dateTimePicker1.Value.ToString("HH:mm:ss"));
			myCommand.Parameters.AddWithValue("@WeekWhichDays", daysValue);
			// The day of month and weekday string are saved whatever the frequency, so switching
			// frequency later restores them.
			myCommand.Parameters.AddWithValue("@MonthWhichDay", NumericDayOfMonth.Value);
			myCommand.Parameters.AddWithValue("@AppID", this.appID);
			myCommand.Parameters.AddWithValue("@UnitID", this.unitID);
			myCommand.ExecuteNonQuery();
			}
			catch (System.Exception ex)
			{
				MessageBox.Show("Failed to connect to Access Database.\n\n" + ex.Message + " " + ex.StackTrace);
			}
			finally
			{
				myConnection.Close();
			}

			// Reached whether or not the update succeeded, so the dialog also closes with OK after
			// an error message.
			this.DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// Builds the same values and runs the same weekly check as ButtonOk_Click. This button has
		/// no designer DialogResult, so the form closes only when OK is set after a Yes answer.
		/// </summary>
		private void ButtonApplyToAll_Click(object sender, System.EventArgs e)
		{
			
			string frequencyValue = " ";
			string daysValue = " ";

			if (RadioDaily.Checked)
				frequencyValue = "Daily";
			else if (RadioWeekly.Checked)
				frequencyValue = "Weekly";
			else if (RadioMonthly.Checked)
				frequencyValue = "Monthly";
			else if (RadioNever.Checked)
				frequencyValue = "Never";

			if (CheckBoxSun.Checked)
				daysValue += "Sun ";
			if (CheckBoxMon.Checked)
				daysValue += "Mon ";
			if (CheckBoxTues.Checked)
				daysValue += "Tues ";
			if (CheckBoxWed.Checked)
				daysValue += "Wed ";
			if (CheckBoxThur.Checked)
				daysValue += "Thur ";
			if (CheckBoxFri.Checked)
				daysValue += "Fri ";
			if (CheckBoxSat.Checked)
				daysValue += "Sat ";

			if(RadioWeekly.Checked  && daysValue.Length <= 1)
			{
				MessageBox.Show("You must select at least one day of the week to send your data.",
					"Settings Invalid",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				this.DialogResult=DialogResult.None;
				return;
			}


			DialogResult result = DialogResult.Yes;
			// Answering No skips the write and leaves the dialog open.
			result = MessageBox.Show("This will apply the current settings to ALL services, overwriting their current settings, continue?",
				"Apply to All?",
				System.Windows.Forms.MessageBoxButtons.YesNo,
				System.Windows.Forms.MessageBoxIcon.Warning);

			if (result == DialogResult.Yes)
			{
				
				System.Data.OleDb.OleDbConnection myConnection=new System.Data.OleDb.OleDbConnection();
				myConnection.ConnectionString = connectionString;
				try
				{
					myConnection.Open();
            
					string strSQL;
					// There is no AppID parameter, so every row for this unit with a positive
					// AppID, the current program's included, gets these values. Parameters follow
					// the placeholders: the four SET values, then UnitID.
					strSQL="UPDATE Schedule SET Frequency=?, TimeOfDay=?, WeekWhichDays=?, MonthWhichDay=? WHERE appID > 0 AND UnitID=?";
            
					System.Data.OleDb.OleDbCommand myCommand = new System.Data.OleDb.OleDbCommand(strSQL,myConnection);
					myCommand.Parameters.AddWithValue("@Frequency", frequencyValue);
					myCommand.Parameters.AddWithValue("@TimeOfDay", dateTimePicker1.Value.ToString("HH:mm:ss"));
					myCommand.Parameters.AddWithValue("@WeekWhichDays", daysValue);
					myCommand.Parameters.AddWithValue("@MonthWhichDay", NumericDayOfMonth.Value);
					myCommand.Parameters.AddWithValue("@UnitID", this.unitID);
					myCommand.ExecuteNonQuery();
				}
				catch (System.Exception ex)
				{
					MessageBox.Show("Failed to connect to Access Database.\n\n" + ex.Message + " " + ex.StackTrace);
				}
				finally
				{
					myConnection.Close();
				}

				this.DialogResult = DialogResult.OK;
			}
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			// Closes the dialog without touching the database.
			this.DialogResult=DialogResult.Cancel;
		}
	}
}
