using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Tools;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

using LanbeLia.Controls;
using LanbeLia.Tools;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialogs.Common
{
	public partial class SQLFetchCommandsForm : BRALANORForm
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SQLFetchCommandsForm()
		{
			this.InitializeComponent();

			try
			{
                // A load failure is ignored and the form lists whatever commands the settings
                // already hold.
                MelveTor.Settings.BaseSettingsManager.Load(Settings.ApplicationGlobal.ApplicationSettings);
			}
			catch { }

			comboCommands.IndexBased = false;
			comboCommands.Items.Clear();
            foreach (string sCommand in Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands.Keys)
			{
				comboCommands.Items.Add(sCommand);
			}

			// The handler is attached before index 0 is selected, so the first command's text is
			// shown when the form opens.
			comboCommands.SelectedIndexChanged += new EventHandler(comboCommands_SelectedIndexChanged);
			if (comboCommands.Items.Count > 0)
			{
				comboCommands.SelectedIndex = 0;
			}

			this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
		}

		//Events
		#region Events

		/// <summary>
		/// Event handler for the Add button
		/// </summary>
		/// <param name="sender">Button that sent the event</param>
		/// <param name="e">Event information</param>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			//Get tech support password
			if (GetTechSupportPassword() == false)
				return;

			String sCommandName = string.Empty;
			// The loop re-prompts until a non-empty, unused name is entered. Cancel leaves
			// everything unchanged. The duplicate check keeps an existing command from being
			// overwritten.
			while (true)
			{
				using (GetValue getValue = new GetValue("Enter a name for the SQL Command", typeof(String)))
				{
					DialogResult result = getValue.ShowDialog();
					if (result != DialogResult.OK)
						return;

					sCommandName = getValue.Value.ToType<String>();
					if (String.IsNullOrEmpty(sCommandName) == true)
					{
						BMessageBox.Show("You must enter a name for the SQL command.", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}

                    if (Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands.ContainsKey(sCommandName) == true)
					{
						BMessageBox.Show("The command name '" + sCommandName + "' is already in use.  Please enter a different name.",
							"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}
				}
				break;
			}


			string sSQLCommandText = string.Empty;
			while (true)
			{
				using (GetValue getValue = new GetValue("Enter SQL Command Text:", typeof(String)))
				{
					getValue.SetTextEntrySize(25, 500);
					DialogResult result = getValue.ShowDialog();
					if (result != DialogResult.OK)
						return;

					sSQLCommandText = getValue.Value.ToType<String>();
					if (String.IsNullOrEmpty(sSQLCommandText) == true)
					{
						BMessageBox.Show("You must enter a command to execute.", "Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						continue;
					}
				}
				break;
			}

			// Selecting the new item fires SelectedIndexChanged, which shows its text. If Save
			// then fails, the command is still kept in memory for this session.
			Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands[sCommandName] = sSQLCommandText;
			comboCommands.Items.Add(sCommandName);
			comboCommands.SelectedIndex = comboCommands.Items.Count - 1;
			try
			{
                MelveTor.Settings.BaseSettingsManager.Save(Settings.ApplicationGlobal.ApplicationSettings);
			}
			catch (Exception ex)
			{
				MiscTools.DisplayError(ExceptionTools.GetErrorCode(ex, false), false, false);
			}
		}

		/// <summary>
		/// Event handler for the Edit button
		/// </summary>
		/// <param name="sender">Button that sent the event</param>
		/// <param name="e">Event information</param>
		private void btnEdit_Click(Object sender, EventArgs e)
		{
			if (comboCommands.SelectedIndex == -1)
			{
				BalloonTip.Show(btnEdit, "Error", "There are currrently no SQL commands to edit.");
				return;
			}

            // Combo items are the dictionary keys, so the displayed text is the lookup key.
            if (Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands.ContainsKey(comboCommands.Text) == false)
			{
				BalloonTip.Show(btnEdit, "Erorr", "Could not find sql command '" + comboCommands.Text + "'.");
				return;
			}

			//Get tech support password
			if (GetTechSupportPassword() == false)
				return;

            string sSQLCommandText = Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands[comboCommands.Text].ToType<String>();

            using (GetValue getValue = new GetValue("Enter SQL Command Text:", typeof(String)))
            {
                getValue.SetTextEntrySize(25, 500);
                getValue.Value = sSQLCommandText;
                DialogResult result = getValue.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                sSQLCommandText = getValue.Value.ToType<String>();
                if (String.IsNullOrEmpty(sSQLCommandText) == true)
                {
                    BMessageBox.Show("You must enter a command to execute.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // An empty entry is rejected and the stored text stays as it was.
                    return;
                }
            }

            Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands[comboCommands.Text] = sSQLCommandText;
            // The text box is refreshed here because the selection does not change, so
            // SelectedIndexChanged does not fire.
            tbSQLCommand.Text = Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands[comboCommands.Text].ToType<String>();
            try
            {
                MelveTor.Settings.BaseSettingsManager.Save(Settings.ApplicationGlobal.ApplicationSettings);
            }
            catch (Exception ex)
            {
                MiscTools.DisplayError(ExceptionTools.GetErrorCode(ex, false), false, false);
            }
		}

		/// <summary>
		/// Event handler for the Selected Command comboBox
		/// </summary>
		/// <param name="sender">Button that sent the event</param>
		/// <param name="e">Event information</param>
		private void comboCommands_SelectedIndexChanged(Object sender, EventArgs e)
		{
            if (Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands.ContainsKey(comboCommands.Text) == true)
			{
                tbSQLCommand.Text = Settings.ApplicationGlobal.ApplicationSettings.DictSQLFetchCommands[comboCommands.Text].ToType<String>();
			}
		}

		/// <summary>
		/// Event handler for the Cancel button
		/// </summary>
		/// <param name="sender">Button that sent the event</param>
		/// <param name="e">Event information</param>
		private void btnCancel_Click(Object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Event handler for the Execute button
		/// </summary>
		/// <param name="sender">Button that sent the event</param>
		/// <param name="e">Event information</param>
		private void btnExecute_Click(Object sender, EventArgs e)
		{
			// None keeps the form open after execution.
			this.DialogResult = DialogResult.None;

			if (comboCommands.Items.Count == 0)
			{
				BalloonTip.Show(comboCommands, "Error", "There are currently no SQL Commands to execute");
				return;
			}

			// Whitespace-only text counts as no command.
			if (string.IsNullOrEmpty(tbSQLCommand.Text) || tbSQLCommand.Text.Trim().Length <= 0)
			{
				BalloonTip.Show(tbSQLCommand, "Error", "There are currently no SQL Command selected to execute");
				return;
			}

			using (ProgressDialog workerForm = new ProgressDialog(
				"Executing SQL Command... Please Wait",
				"Executing SQL Command",
				tbSQLCommand.Text))
			{
				workerForm.DisplayCancelButton = false;
				workerForm.Style = ProgressBarStyle.Marquee;

				// DoWork takes the command from e.Argument rather than reading the text box,
				// because it runs off the UI thread.
				workerForm.BackgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorker_DoWork);

				// Show the form as a modal dialog box.
				workerForm.ShowDialog();

				// If the background operation did not complete normally, 
				// then show the reason.
				Exception taskException = null;
				// Success is signalled by the worker result not being an Exception.
				if (workerForm.ProgressWorkerResult != null && workerForm.ProgressWorkerResult is Exception)
				{ taskException = workerForm.ProgressWorkerResult as Exception; }
				if (taskException == null)
				{
					BMessageBox.ShowInformation("Successfully Executed your SQL Command.");
					return;
				}

				BMessageBoxWithDetails.ShowError("An unexpected error occurred attempting to execute this SQL Command.", taskException);
				return;
			}
		}

		/// <summary>
		/// Event handler for executing the SQL command in the background
		/// </summary>
		/// <param name="sender">Button that sent the event</param>
		/// <param name="e">Event information</param>
		private void BackgroundWorker_DoWork(Object sender, DoWorkEventArgs e)
		{
			String sSQLCommand = DataTools.ToType<String>(e.Argument);
			// A null result means success. Both a failed ErrorCode and a thrown exception become
			// an Exception here.
			e.Result = null;

			DatabaseConnectionInformation dbConnectionInfo = Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation;
			using (LorreviaConnection connection = new LorreviaConnection(dbConnectionInfo))
			{
				// Open sits outside the try, so a connection failure is never stored in e.Result.
				connection.Open();
				try
				{
					ErrorCode ec = this.FetchDataResults(connection, sSQLCommand);
					if (ec != null && ec.Success == false)
					{
						e.Result = new Exception(ec.GetCombinedErrorString());
					}
				}
				catch (Exception ex)
				{
					e.Result = ex;
				}
			}
		}

		#endregion Events

		//Implementation
		#region Implementation

		/// <summary>
		/// Executes the specified sql command and loads the returned results into Excel
		/// </summary>
		/// <param name="connection">Database connection to use</param>
		/// <param name="sqlCommand">Command to execute</param>
		/// <returns></returns>
		private ErrorCode FetchDataResults(LorreviaConnection connection, String sqlCommand)
		{
			// Execute the query on the target database
			ErrorCode ec = new ErrorCode(true);

			DataSet dsData = null;
			// The command runs inside a transaction that is rolled back once Fill returns. Only
			// the fetched rows are kept, and any changes the command made are discarded.
			IDbTransaction transaction = connection.BeginTransaction();
			using (LorreviaCommand cmd = new LorreviaCommand(connection.DBType, sqlCommand, connection, transaction))
			{
				// This is a near-maximal timeout, so a long query keeps the progress dialog
				// waiting.
				cmd.CommandTimeout = Int32.MaxValue - 1;
				LorreviaDataAdapter adapter = new LorreviaDataAdapter(connection.DBType);

				dsData = new DataSet();

				adapter.SelectCommand = cmd;
				adapter.Fill(dsData);

				transaction.Rollback();
			}



			// A query that returns no tables is reported as failure, and Excel is not started.
			if (dsData != null && dsData.Tables.Count > 0)
			{
				if (MicrosoftApplicationCheck.IsApplicationInstalled(MicrosoftApplication.MSExcel) == false)
				{
					return new ErrorCode(false, "You must have Microsoft Excel installed in order to run this utility Excel.");
				}

				using (ExcelApplication excelApplicationTarget = new ExcelApplication())
				{

					ExcelWorkbook workBookTarget = excelApplicationTarget.AddNewWorkbook();
					foreach (DataTable dt in dsData.Tables)
					{
						ExcelSheet sheet = workBookTarget.WorkSheets.AddNewWorksheet();
						sheet.Name = dt.TableName;

						ec.CombineErrorCode(WriteDataTableToExcel(sheet, dt));
					}

					// Performing the "open" EXCEL function might disable macros!
					string strSaveFileName = System.IO.Path.GetTempFileName();
					string fileName = System.IO.Path.GetFileName(strSaveFileName);
					System.IO.File.Delete(strSaveFileName);
					workBookTarget.SaveAs(strSaveFileName);
					workBookTarget.Close();

					excelApplicationTarget.Visible = true;
					excelApplicationTarget.Open(strSaveFileName);
				}

			}
			else
			{
				ec.Success = false;
				ec.Message = "Could not find/load any data that met your criteria";
			}

			return ec;
		}


		/// <summary>
		/// Writes the specified datatable to the specified excel sheet
		/// </summary>
		/// <param name="sheet">Sheet to write the datatable to</param>
		/// <param name="dt">Datatable to write</param>
		/// <returns></returns>
		private ErrorCode WriteDataTableToExcel(ExcelSheet sheet, DataTable dt)
		{
			// A null table or sheet counts as success, with nothing written.
			if (dt == null || sheet == null)
				return new ErrorCode(true);

			ErrorCode ec = new ErrorCode(true);

			List<MelveTor.Reporting.ExcelColumnInformation> columnList = new List<MelveTor.Reporting.ExcelColumnInformation>();

			//setup the header columns
			int iRowCount = 0;
			// ColumnIndex is zero-based. WriteColumnHeaders adds 1 for the R1C1 address. Every
			// column gets width 20.
			int iCurCol = 0;
			foreach (DataColumn dc in dt.Columns)
			{
				columnList.Add(new MelveTor.Reporting.ExcelColumnInformation(dc.ColumnName, dc.DataType, 20,
					iCurCol++, dc.ColumnName));
			}

			//write the column headers
			WriteColumnHeaders(sheet, columnList, ++iRowCount);


			//Create the object array for the data range in excel
			object[,] dataValues = new object[dt.Rows.Count, dt.Columns.Count];
			// Values are copied into one 2D array so they are written with a single SetValues
			// call.
			for (int r = 0; r < dt.Rows.Count; r++)
			{
				for (int c = 0; c < dt.Columns.Count; c++)
				{
					dataValues[r, c] = dt.Rows[r][c];
				}
			}

			//select the worksheet
			iRowCount++;
			// Headers occupy row 1 and data starts at A2.
			ExcelRange xrValues = new ExcelRange(sheet, "A" + iRowCount.ToString());
			// With zero rows the range stays the single cell A2.
			if (dt.Rows.Count > 0)
			{
				xrValues = xrValues.Resize(dt.Rows.Count, dt.Columns.Count);
			}
			xrValues.SetValues(dataValues);

			// Format Resulting Excel Output with Grid
			sheet.SetBorderLineStyle(xrValues.CellAddresses, ExcelBorders.Borders.InsideVertical, ExcelBorders.LineStyleType.Continuous);
			sheet.SetBorderLineStyle(xrValues.CellAddresses, ExcelBorders.Borders.InsideHorizontal, ExcelBorders.LineStyleType.Continuous);

			return ec;
		}

		/// <summary>
		/// Write the header columns to teh target worksheet as headers
		/// </summary>
		/// <param name="sheet">Sheet to write the columns to</param>
		/// <param name="columnList">Collection of column headers to write</param>
		/// <param name="rowIndex">Row index to write the headers to</param>
		private void WriteColumnHeaders(ExcelSheet sheet, List<MelveTor.Reporting.ExcelColumnInformation> columnList, int rowIndex)
		{
			//configure the writefile
			using (ExcelRange xrTemp = new ExcelRange(sheet))
			{
				foreach (MelveTor.Reporting.ExcelColumnInformation ci in columnList)
				{
					// For example, rowIndex 1 and ColumnIndex 2 give "R1C3".
					string sCellAddress = "R" + rowIndex.ToString() + "C" + (ci.ColumnIndex + 1).ToString();
					xrTemp.SetRange(sCellAddress + ":" + sCellAddress);
					xrTemp.SetValues(ci.HeaderText1);
					xrTemp.SetColumnWidth(ci.ColumnWidth);
				}
			}
		}

		#endregion Implementation

		//Static Implementation
		#region Static Implementation

		/// <summary>
		/// Gets the tech support password and verifies the validicity
		/// </summary>
		/// <returns>True if the passwrod is valid</returns>
		public static bool GetTechSupportPassword()
		{
			String sUtilityCode = "SQLFetchCommandExecutor";
			Random r = new Random();
			// Next() is never negative, so the hint is always 0..9999. The caption shows it as
			// five digits, e.g. 42 appears as "00042".
			int iHint = r.Next() % 10000;

			string sHint = string.Empty;

			// Verify Developer
			if (Settings.ApplicationGlobal.License.LicenseType == LicenseType.Developer)
			{
				using (GetValue getValueHint = new GetValue("Enter password hint:", typeof(String)))
				{
					getValueHint.ShowDialog();
					if (getValueHint.DialogResult == DialogResult.OK)
					{
						// TryParse writes 0 to iHint when parsing fails, so a non-numeric hint
						// replaces the random one with 0. It does not keep the random hint.
						Int32.TryParse(getValueHint.Value.ToString(), out iHint);
					}
				}
			}

			// Calculate answer and hint code
			int iHashValue = sUtilityCode.GetHashCode();
			// The product is computed in int and can wrap before it is widened to long. Every
			// valid answer depends on that wrapped value, so changing the operand types changes
			// all answers.
			long lCalcValue = iHashValue * iHint + 1483 + iHashValue;
			lCalcValue %= 10000;
			// The remainder keeps the sign of the dividend, so Abs is what brings the answer into
			// 0..9999.
			lCalcValue = System.Math.Abs(lCalcValue);
			string sCalcValue = lCalcValue.ToString();

			// Verify Developer
			if (Settings.ApplicationGlobal.License.LicenseType == LicenseType.Developer)
			{
				// Only developer licenses see the expected answer in the caption.
				sHint = " [Answer: " + sCalcValue + "]";
			}
			String sCaption = "Tech. Support Utility Code (Hint: " + iHint.ToString("00000") + ")" + sHint;

			GetValue passwordForm = new GetValue(sCaption, typeof(String), '•');
			passwordForm.Text = "Enter Tech Support Password";
			passwordForm.ShowDialog();

			string sResult = passwordForm.Value.ToString();

			if (passwordForm.DialogResult != DialogResult.OK)
				return false;

			//blank password == false
			if (string.IsNullOrEmpty(sResult))
				return false;

			// The answer is compared as unpadded text. For a value of 42 the user must type "42",
			// not "0042".
			if (sResult != sCalcValue)
			{
				// Allow them to enter the developer credentials
				bool backdoor = false;
				// A match with the current internal password is also accepted.
				if (sResult.Equals(MelveTor.Security.User.Passwords.GetCurrentInternalPassword(Settings.ApplicationGlobal.AdministrationSettings.DbInfo)))
					backdoor = true;

				if (backdoor == false)
				{
					BMessageBox.Show("Code not valid.", "Error",
										MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				if (backdoor == true)
					return true;

				return false;
			}

			return true;
		}

		#endregion Static Implementation
	}
}
