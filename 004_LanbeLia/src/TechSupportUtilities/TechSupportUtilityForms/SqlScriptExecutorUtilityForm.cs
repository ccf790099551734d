/*
 * Provides a tech-support form for running a typed or pre-defined SQL script against the
 * application or admin database, either interactively or automatically on load. ExecuteScript
 * validates the text, asks for confirmation in execute mode, packs the script, transaction flag
 * and database index into an argument array and runs BackgroundWorker_DoWork behind a marquee
 * ProgressDialog. The worker opens a connection and either runs the script as a non-query
 * (ExecuteCommand, with an audit record and optional transaction) or fills a DataSet and opens it
 * in Excel or Notepad (FetchDataResults). Errors from the worker travel back as an Exception in
 * the dialog's result and are shown to the user by ExecuteScript.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Reporting;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using LanbeLia.Settings;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	public partial class SqlScriptExecutorUtilityForm : Dialog.Base.BRALANORForm
	{
		#region Property Public

		/// <summary>
		/// Holds the SqlScriptExecutorOperationTypes value as an int; the worker casts it back to
		/// the enum to choose between execute and fetch.
		/// </summary>
		private int _SqlScriptExecutionMode;
		/// <summary>
		/// Set only by SetExecuateAndCloseParams; OnLoad reads it to decide whether to run the
		/// script and close without user interaction.
		/// </summary>
		private bool _executeAndCloseMode;

		public BRichTextBox RTB
		{
			get { return this.bRichTextBox1; }
		}

		public int SqlScriptExecutionMode
		{
			get { return _SqlScriptExecutionMode; }
			// Assigning the value it already holds returns early and changes nothing.
			set
			{
				if (_SqlScriptExecutionMode == value)
					return;

				_SqlScriptExecutionMode = value;
			}
		}

		#endregion

		#region Instance constructor/destructor

		public SqlScriptExecutorUtilityForm()
		{
			this.InitializeComponent();

			// Index 0 is the application database and index 1 the admin database; the worker turns
			// this index into the choice of connection information.
			ControlTools.SetComboBoxItems(this.cbDatabase,new string[] { "Application Database", "Admin Database" });

			this.cbDatabase.SelectedIndex = 0;		//default to Application Database

			// The operation type combo is filled from
			// SqlScriptExecutorOperationTypeStrings.Values, so elsewhere the enum values are used
			// directly as combo indices.
			ControlTools.SetComboBoxItems(this.cbOperationType,SqlScriptExecutorOperationTypeStrings.Values);
			// Links the operation type combo to the SqlScriptExecutionMode property on this form.
			ControlTools.AddObjectLink(this.cbOperationType,"SqlScriptExecutionMode",this);

			this.ckUseTransaction.Checked = true;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Allows the form to be used in an automated way, specifying the initial SQL script and execution mode before showing the form.
		/// However, after this is done and the form is shown then the sql script will be executed automatically and the form will close automatically.
		/// This is intended to be used when you simply need the SQl script to run without using this UI.
		/// </summary>
		public void SetExecuateAndCloseParams(string sqlScript,SqlScriptExecutorOperationTypes executeMode)
		{
			this.SqlScriptExecutionMode = (int)executeMode;
			this.RTB.Text = sqlScript;
			// Must be set before the form is shown, since OnLoad is the only place that checks it.
			this._executeAndCloseMode = true;
		}


		#endregion

		#region Event Handlers

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // ExecuteScript can still show the confirmation, balloon tip and result message boxes
            // in this mode; any exception it throws is swallowed and the form closes regardless.
            if (this._executeAndCloseMode)
            {
                try
                {
                    this.ExecuteScript();
                }
                catch
                {
                }

                this.Close();
            }
        }

		private void btnPreDefined_Click(object sender,EventArgs e)
		{
			using(GetListItem gl = new GetListItem(SqlCommands.Commands,"Select a Pre-Defined Command"))
			{
				if(gl.ShowDialog() != DialogResult.OK)
					return;

				// Editing is unlocked first, so a lock left by choosing the third command earlier
				// does not stay on another command.
				this.RTB.Text = SqlCommands.GetSqlCommandText(gl.SelectedIndex);
				this.RTB.ReadOnly = false;

				switch(gl.SelectedIndex)
				{
					// The first two pre-defined commands are fetch queries, so the transaction
					// option is cleared.
					case 0:
						this.cbOperationType.SelectedIndex = (int)SqlScriptExecutorOperationTypes.FetchDataMode;
						this.ckUseTransaction.Checked = false;

						break;
					case 1:
						this.cbOperationType.SelectedIndex = (int)SqlScriptExecutorOperationTypes.FetchDataMode;
						this.ckUseTransaction.Checked = false;

						break;
					case 2:
						// The third command is locked against edits and runs in execute mode
						// inside a transaction.
						this.RTB.ReadOnly = true;

						this.cbOperationType.SelectedIndex = (int)SqlScriptExecutorOperationTypes.ExecuteMode;
						this.ckUseTransaction.Checked = true;

						break;
				}
			}
		}

		private void btnCancel_Click(object sender,EventArgs e)
		{
			this.Close();
		}

		private void btnExecute_Click(object sender,EventArgs e)
		{
            this.ExecuteScript();
		}
        private void ExecuteScript()
        {
            // Empty or whitespace-only text shows an error balloon on the text box and stops
            // before any database work.
            if (String.IsNullOrEmpty(this.RTB.Text) || (this.RTB.Text.Trim().Length <= 0))
            {
                String message = "You must first type in an SQL Command to continue.";
                String caption = "Error";
                BalloonTip tip = BalloonTip.GetBallonTip();

                tip.Format(this.RTB, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.TopLeft, BalloonTipIcon.Error);
                tip.Show();
                return;
            }

            // Only execute mode needs the checkbox confirmation; fetch mode goes straight to the
            // progress dialog.
            if ((SqlScriptExecutionMode == (int)SqlScriptExecutorOperationTypes.ExecuteMode) &&
                (BMessageBox.ShowCheckBoxConfirmation("Executing an SQL Command is a dangerous utility and should only be run with Technical Support assistance.  We also strongly recommend you first create a backup of your database.  Are you sure you wish to continue?",
                                                       "Continue with Executing SQL Command?", "Yes, I wish to execute this SQL Command.") != DialogResult.Yes)
            )
            {
                return;
            }

            // The order here must match the indices the worker reads: script text, transaction
            // flag, then database combo index.
            var args = new object[]
                {
                    this.RTB.Text, this.ckUseTransaction.Checked, this.cbDatabase.SelectedIndex
                };

            using (ProgressDialog pd = new ProgressDialog("Executing SQL Command... Please Wait", "Executing SQL Command", args))
            {
                // The worker cannot be cancelled, and the marquee style shows activity without a
                // percentage.
                pd.DisplayCancelButton = false;
                pd.Style = ProgressBarStyle.Marquee;
                pd.BackgroundWorker.DoWork += BackgroundWorker_DoWork;
                pd.ShowDialog();

                Exception ex = null;

                // A worker result that is not an Exception, including null, counts as success.
                if((pd.ProgressWorkerResult != null) && (pd.ProgressWorkerResult is Exception))
                {
                    ex = pd.ProgressWorkerResult as Exception;
                }

                if(ex == null)
                {
                    BMessageBox.ShowInformation("Successfully Executed your SQL Command.");
                }
                else
                {
                    BMessageBoxWithDetails.ShowError(
                        "An unexpected error occurred attempting to execute this SQL Command.",
                    ex);
                }
            }
        }

        // backgroundWorker code here
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            DatabaseConnectionInformation connInfo=null;

            // Unpacks the array built in ExecuteScript; the mode itself is read from the form
            // field rather than from these arguments.
            object[] arguments = (object[])e.Argument;

            string sql = DataTools.ToType<string>(arguments[0]);
            bool useTransaction = DataTools.ToType<bool>(arguments[1]);
            // Holds the database combo index; when it converts to true (the admin database at
            // index 1), the admin connection information is used.
            bool useManualConnInfo = DataTools.ToType<bool>(arguments[2]);

            // Starts as null so that a run with no error reports success.
            e.Result = null;

            if (useManualConnInfo)
            {
                connInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
            }
            else
            {
                connInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
            }

            using (var conn = new LorreviaConnection(connInfo))
            {
                conn.Open();
                IDbTransaction tran = null;

                try
                {
                    switch ((SqlScriptExecutorOperationTypes)SqlScriptExecutionMode)
                    {
                        case SqlScriptExecutorOperationTypes.ExecuteMode:

                            if (useTransaction)
                                tran = conn.BeginTransaction();

                            // Commits inside ExecuteCommand only after the command succeeds; a
                            // failure reaches the catch below, which rolls back.
                            this.ExecuteCommand(conn, tran, sql);
                            break;

                        case SqlScriptExecutorOperationTypes.FetchDataMode:
                            // leave connection open, fetch data and open in Excel/Notepad
                            var errCode = this.FetchDataResults(conn, sql);
                            // A failed ErrorCode from the fetch is turned into an Exception so
                            // ExecuteScript reports it like any thrown error.
                            if (errCode != null && !errCode.Success)
                            {
                                e.Result = new Exception(GetErrorMessage(errCode));
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is stored rather than rethrown, so the progress dialog closes
                    // normally and the caller shows the error.
                    e.Result = ex;
                    if (tran != null)
                    {	//rollback the transaction
                        tran.Rollback();
                    }
                }

            }
        }

        /// <summary>
        /// Returns an empty string on success. Otherwise it writes the top-level message followed
        /// by a newline, then each sub-message's Message and Details with no separator; for
        /// example, Message "A" with one entry {Message "B", Details "C"} gives "A\nBC".
        /// </summary>
        public static string GetErrorMessage(ErrorCode errorCode)
        {
            if (errorCode.Success)
                return "";

            StringBuilder sb = new StringBuilder();
            if (errorCode.Message.Length > 0)
            {
                sb.Append(errorCode.Message);
                sb.Append("\n");
            }

            foreach (ErrorMessage errMsg in errorCode.Messages)
            {
                if (!String.IsNullOrEmpty(errMsg.Message))
                    sb.Append(errMsg.Message);
                if (!String.IsNullOrEmpty(errMsg.Details))
                    sb.Append(errMsg.Details);
            }

            return sb.ToString();
        }

        private void ExecuteCommand(LorreviaConnection connection, IDbTransaction trans, String sqlCommand)
        {
            //log this event in the audit log
            var auditRecord = new AuditRecord();

            // The audit detail records the full SQL text as its new value, so each executed script
            // is logged with the user's name.
            auditRecord.UserName = ApplicationGlobal.User.Username;
            auditRecord.AuditDate = DateTime.Now;
            auditRecord.AuditType = (AuditTypes)AuditTypeID.TechSupportUtility;
            auditRecord.ReferenceTable = "TechSupportUtility";
            auditRecord.ReferenceId = 0;
            auditRecord.Description = "Execute an SQL Command Tech Support Utility was run.";
            auditRecord.Details.Add(new AuditDetailItem(auditRecord.ReferenceId, auditRecord.ReferenceTable, "newValue", "Command", string.Empty, sqlCommand, AuditTypes.NotSpecified));

            try
            {
                // The audit insert is passed the same connection and transaction as the script,
                // and any failure is ignored so it cannot block execution.
                AuditManager.InsertAuditRecord(auditRecord, connection, trans);
            }
            catch
            { }   //ignore any errors

            // Indexed-view settings are applied on the same connection and transaction before the
            // script runs, so they are in effect for it.
            if (this.cbSetIndexInfoSettings.Checked)
            {
                //set the settings required for indexed views.
                DataTools.SetIndexedViewSettings(connection, trans);
            }

            using (var cmd = new LorreviaCommand(connection.DBType,sqlCommand, connection, trans))
            {
                // A timeout just under Int32.MaxValue seconds leaves long-running scripts
                // effectively unlimited.
                cmd.CommandTimeout = Int32.MaxValue - 1;
                cmd.ExecuteNonQuery();
            }

            // When no transaction was requested, each statement stands as soon as ExecuteNonQuery
            // runs and there is nothing to commit.
            if (trans != null)
            {
                trans.Commit();
            }
        }

        private ErrorCode FetchDataResults(LorreviaConnection connection, String sqlCommand)
        {
            // Starts as success; sheet writes combine their results into it, and an empty result
            // set turns it into a failure below.
            ErrorCode errorCode = new ErrorCode(true);

            DataSet ds = null;
            using (var cmd = new LorreviaCommand(connection.DBType, sqlCommand, connection))
            {
                cmd.CommandTimeout = Int32.MaxValue - 1;
                LorreviaDataAdapter da = new LorreviaDataAdapter(connection.DBType);

                ds = new DataSet();
                da.SelectCommand = cmd;

                // Fill adds one DataTable per result set the script returns.
                da.Fill(ds);
            }

            ///
            /// now take the DataSet object and open as either MS Excel, or if not installed then use notepad
            ///
            if (ds != null && ds.Tables.Count > 0)
            {
                if (MicrosoftApplicationCheck.IsApplicationInstalled(MicrosoftApplication.MSExcel))
                {
                    //MS Excel installed, so we can use batch code
                    using (ExcelApplication app = new ExcelApplication())
                    {
                        ExcelWorkbook wb = app.AddNewWorkbook();
                        ExcelSheet ws;

                        foreach (DataTable dtable in ds.Tables)
                        {
                            //add an Excel worksheet - named as the table name
                            ws = wb.WorkSheets.AddNewWorksheet();
                            ws.Name = dtable.TableName;

                            //write this table in the "WorkSheets" collection
                            errorCode.CombineErrorCode(this.WriteDataTableToExcel(ws, dtable));
                        }

                        // The temp file is created to reserve a unique path and then deleted, so
                        // SaveAs writes a fresh workbook to that path.
                        string file = Path.GetTempFileName();
                        string filename = Path.GetFileName(file);
                        File.Delete(file);

                        wb.SaveAs(file);
                        wb.Close();

                        // The workbook is saved and closed first, then Excel is made visible and
                        // reopens the saved file for the user.
                        app.Visible = true;
                        app.Open(file);
                    }
                }
                else
                {
                    //MS Excel is not installed, so instead save these files as .txt format
                    var headerWriter = new StringBuilder();
                    List<ExcelColumnInformation> columnList = new List<ExcelColumnInformation>();

                    // The column index keeps counting across tables and is not reset for each
                    // table.
                    var index = 0;
                    foreach (DataTable tbl in ds.Tables)
                    {
                        headerWriter.AppendLine("Table: " + tbl.TableName);

                        //define column list for this table
                        columnList.Clear();
                        foreach (DataColumn dc in tbl.Columns)
                        {
                            columnList.Add(new ExcelColumnInformation(dc.ColumnName, dc.DataType, 20, index++, dc.ColumnName));
                        }

                        //append columns in TXT file
                        var str = string.Empty;
                        foreach (ExcelColumnInformation col in columnList)
                        {
                            // Each value is left-aligned and padded to the column width; with
                            // width 20, "Id" becomes "Id" plus 18 spaces, and longer values are
                            // not cut off.
                            str += string.Format("{0, -"+col.ColumnWidth.ToString() + "}", col.HeaderText1);
                        }
                        headerWriter.AppendLine(str);
                        headerWriter.AppendLine(string.Empty);

                        //add the values for each row below the header info
                        foreach (DataRow dr in tbl.Rows)
                        {
                            str = string.Empty;
                            foreach (ExcelColumnInformation col in columnList)
                            {
                                str += string.Format("{0, -" + col.ColumnWidth.ToString() + "}", dr[col.ColumnName].ToString());
                            }
                            headerWriter.AppendLine(str);
                        }
                    }

                    //save the txt file
                    var tempTxtFileName = Path.GetTempFileName() + ".txt";

                    using (var fs = new StreamWriter(tempTxtFileName))
                    {
                        fs.Write(headerWriter.ToString());
                        fs.Close();
                    }
                    
                    //open notepad
                    System.Diagnostics.Process p = null;
                    p = System.Diagnostics.Process.Start("notepad.exe", tempTxtFileName);
                }
            }
            else
            {
                // Reached when the script returns no result sets; the caller turns this message
                // into the error shown.
                errorCode.Success = false;
                errorCode.Message = "Could not find/load any data that met your criteria";
            }

            return errorCode;
        }

        /// <summary>
        /// Writes this DataTable to the Excel sheet
        /// </summary>
        private ErrorCode WriteDataTableToExcel(ExcelSheet sheet, DataTable dt)
        {
            // A missing sheet or table is treated as success, and nothing is written.
            if (dt == null || sheet == null)
                return new ErrorCode(true);

            ErrorCode errCode = new ErrorCode(true);

            List<ExcelColumnInformation> columnList = new List<ExcelColumnInformation>();

            int rowIndex = 0;

            int index = 0;
            foreach (DataColumn dc in dt.Columns)
            {
                columnList.Add(new ExcelColumnInformation(dc.ColumnName, dc.DataType, 20, index++, dc.ColumnName));
            }

            //write the column headers
            this.WriteColumnHeaders(sheet, columnList, ++rowIndex);


            int rows = dt.Rows.Count;
            int cols = dt.Columns.Count;

            // Copies every cell into a rows-by-columns array so the whole table is written with
            // one SetValues call rather than cell by cell.
            object[,] data = new object[rows, cols];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    data[r, c] = dt.Rows[r][c];
                }
            }

            //write the row data
            rowIndex++;

            // The range is anchored at column A of the first data row, and is resized to the
            // table's dimensions only when there are rows.
            ExcelRange range = new ExcelRange(sheet, "A" + rowIndex.ToString());
            if(rows > 0)
                range = range.Resize(rows, cols);
            range.SetValues(data);
            
            // Double lines mark the top and bottom edges of the data block.
            sheet.SetBorderLineStyle(range.CellAddresses, ExcelBorders.Borders.EdgeTop, ExcelBorders.LineStyleType.Double);
            sheet.SetBorderLineStyle(range.CellAddresses, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Double);

            return errCode;
        }

        private void WriteColumnHeaders(ExcelSheet sheet, List<ExcelColumnInformation> columnList, int rowIndex)
        {
            using (ExcelRange range = new ExcelRange(sheet))
            {
                foreach (ExcelColumnInformation colInfo in columnList)
                {
                    // Builds an R1C1-style address; ColumnIndex is zero-based and Excel columns
                    // start at 1, so column index 0 in row 1 gives "R1C1".
                    var colIndex = "R" + rowIndex.ToString() + "C" + (colInfo.ColumnIndex + 1).ToString();

                    range.SetRange(colIndex + ":" + colIndex);
                    range.SetValues(colInfo.HeaderText1);
                    range.SetColumnWidth(colInfo.ColumnWidth);
                }
            }
        }

		#endregion
	}
}
