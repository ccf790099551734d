using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Transactions;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Data;
using MelveTor.Reporting;
using MelveTor.Reporting.Options;
using MelveTor.Reporting.DataSets;
using MelveTor.Tools;
using LanbeLia.Settings;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using LanbeLia.Database;
using LanbeLia.Interfaces;

namespace LanbeLia.Tools
{
	public static class MiscTools
	{
		/// <summary>
		/// Returns a formatted SSN.
		/// </summary>
		/// <returns></returns>
		public static string GetFormattedSocialSecurityNumber(string ssn)
		{
			if (ssn.Length == 0)
			{
				return string.Empty;
			}
			if (ssn.Length < 7)
			{
				return "XXX-XX";
			}

			return "XXX-XX-" + ssn.Substring(7);
		}

		/// <summary>
		/// Gets a string containing the build date of the current executable. Uses 'MM/dd/yyyy' format.
		/// </summary>
		/// <returns>String containing the build date of the current executable.</returns>
		public static string GetApplicationVersionDateString()
		{
			try
			{
				FileInfo fInfo = new FileInfo(Application.ExecutablePath);
				DateTime lastModified = fInfo.LastWriteTime;
				return lastModified.ToString("MM/dd/yyyy");
			}
			catch
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Gets the build date of the current executable.
		/// </summary>
		/// <returns>The build date of the current executable.</returns>
		public static DateTime GetApplicationVersion()
		{
			try
			{
				FileInfo fInfo = new FileInfo(Application.ExecutablePath);
				return fInfo.LastWriteTime;
			}
			catch
			{
			}

			return DateTime.Now;
		}

		/// <summary>
		/// Returns the screen location of an item within the toolstrip it is displayed in.
		/// </summary>
		/// <param name="item">The item to get the location for</param>
		/// <returns>A <see cref="Rectangle"/> that represents the screen location of the item.</returns>
		public static Rectangle GetToolstripItemLocation(ToolStripItem item)
		{
			if (item == null || item.Owner == null)
			{
				return Rectangle.Empty;
			}

			Rectangle rect = item.Bounds;
			rect = item.Owner.RectangleToScreen(rect);

			return rect;
		}

		/// <summary>
		/// Gets a string containing the executing assembly's user data path.
		/// </summary>
		/// <returns>String containing the executing assembly's user data path.</returns>
		public static string GetUserDataPath()
		{
			string tempString = Application.UserAppDataPath;

			int endOfPathPosition = tempString.LastIndexOf(Path.DirectorySeparatorChar);

			tempString = tempString.Substring(0, endOfPathPosition) + Path.DirectorySeparatorChar;

			return tempString;
		}

		/// <summary>
		/// Gets a string containing the global assembly data path.
		/// </summary>
		/// <returns>String containing the golbal assembly data path.</returns>
		public static string GetAllUsersDataPath()
		{
			return MelveTor.Settings.CommonFolderTools.GetAllUsersDataPath();
		}

		/// <summary>
		/// Gets a string containing the global assembly documents path.
		/// </summary>
		/// <returns>String containing the golbal assembly documents path.</returns>
		public static string GetAllUsersDocumentsPath()
		{
			return MelveTor.Settings.CommonFolderTools.GetAllUsersDocumentsPath();
		}

		/// <summary>
		/// Searches recursively through all parents of the passed in Control.ControlCollection for a control with the name passed in.
		/// Can be useful when dealing with form inheritances.
		/// </summary>
		/// <param name="controlName">The name of the control to search for.</param>
		/// <param name="parentControls">A Control.ControlCollection to search against.</param>
		/// <returns>The found control if present, otherwise null.</returns>
		public static Control FindControlInParent(string controlName, Control.ControlCollection parentControls)
		{
			foreach (Control control in parentControls)
			{
				// If the control isn't a container and it is a datagrid, no need to check.
				if (control.Controls.Count > 0 && !(control is DataGridView))
				{
					Control foundControl = FindControlInParent(controlName, control.Controls);
					if (foundControl == null)
					{
						continue;
					}
					else
					{
						return foundControl;
					}
				}
				else if (control.Name.ToLower() == controlName.ToLower())
				{
					return control;
				}
			}
			return null;
		}

		/// <summary>
		/// Shows a message box for the error or shows the Error Window based on the user's settings.
		/// </summary>
		/// <param name="error">The error.</param>
		public static void DisplayError(ErrorCode[] errors, string mainErrorMessage, bool promptForReport, string titleText, bool showDuplicates = false)
		{
			ErrorCode combinedError = new ErrorCode(false, mainErrorMessage);
			foreach (ErrorCode error in errors)
			{
				if (!error.Success)
				{
					combinedError.CombineErrorCode(error);
				}
			}
			DisplayError(combinedError, promptForReport, titleText, false, showDuplicates);
		}
		public static void DisplayError(ErrorCode error, bool promptForReport = false, bool showDuplicates = false)
		{
			DisplayError(error, promptForReport, string.Empty, false, showDuplicates);
		}
		public static void DisplayError(ErrorCode error, bool promptForReport, string titleText)
		{
			DisplayError(error, promptForReport, titleText, false, false);
		}
		public static void DisplayError(ErrorCode error, bool promptForReport, string titleText, bool forceReportView, bool showDuplicates = false)
		{
			//If the error is success, this is a programmer error, catch it and return
			if (error.Success)
			{
				return;
			}

			if (string.IsNullOrEmpty(titleText))
			{
				titleText = "Error";
			}

			if (string.IsNullOrEmpty(error.Message))
			{					
				if (!string.IsNullOrEmpty(error.Details))
				{
					error.Message = error.Details;
					error.Details = string.Empty;
				}
				else
				{
					error.Message = titleText;
				}
			}

			if (!showDuplicates)
			{
				error.RemoveDuplicates();
			}

			if (!forceReportView)
			{
				if (error.Messages.Count == 0)
				{
					if (string.IsNullOrEmpty(error.Details))
					{
						BMessageBox.Show(error.Message, titleText, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						BMessageBoxWithDetails.Show(error.Message, titleText, error.Details, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return;
				}
				else if (error.Messages.Count == 1)
				{
					if (error.Message == titleText || string.IsNullOrEmpty(error.Message))
					{
						if (string.IsNullOrEmpty(error.Messages[0].Details))
						{
							BMessageBox.Show(error.Messages[0].Message, titleText, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							BMessageBoxWithDetails.Show(error.Messages[0].Message, titleText, error.Messages[0].Details, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						return;
					}
				}
			}
			if (promptForReport)
			{
				string tempMessage = error.Message;
				if (string.IsNullOrEmpty(error.Message))
				{
					tempMessage = "One or more errors have occurred.";
				}
				using (DisplayErrorReportPrompt prompt = new DisplayErrorReportPrompt())
				{
					prompt.TitleText = titleText;
					prompt.ErrorText = tempMessage;
					DialogResult result = MiscTools.LaunchFormModal(prompt, null);
					if (result == DialogResult.OK)
					{
						if (prompt.Action == DisplayErrorReportPrompt.DisplayErrorAction.ViewInTextEditor)
						{
							OpenErrorInNotepad(titleText, error);
						}
						else if (prompt.Action == DisplayErrorReportPrompt.DisplayErrorAction.ViewReport)
						{
							OpenErrorReport(titleText, error);
						}
					}
				}
			}
			else
			{
				OpenErrorReport(titleText, error);
			}
		}

		private static void OpenErrorReport(string titleText, ErrorCode error)
		{
			if (ApplicationGlobal.ReportManager == null)
			{
				OpenErrorInNotepad(titleText, error);
			}
			else
			{
				ApplicationGlobal.ReportManager.RunErrorReport(titleText, error);
			}
		}

		private static void OpenErrorInNotepad(string titleText, ErrorCode error)
		{
			StringBuilder st = new StringBuilder();
			st.Append(titleText);
			st.Append("\r\n");

			string tempMainMessage = error.MainErrorMessage.Message;
			if (tempMainMessage != titleText)
			{
				st.Append("Main Error Message:\t\t");
				st.Append(tempMainMessage);
				st.Append("\r\n");
				if (!string.IsNullOrEmpty(error.MainErrorMessage.Details))
				{
					st.Append("Main Error Details:\t");
					st.Append(error.MainErrorMessage.Details);
					st.Append("\r\n");
				}
			}

			bool showDetails = false;
			for (int i = 0; i < error.Messages.Count; i++)
			{
				if (!string.IsNullOrEmpty(error.Messages[i].Details))
				{
					showDetails = true;
					break;
				}
			}

			for (int i = 0; i < error.Messages.Count; i++)
			{
				st.Append("Error:\t\t");
				st.Append(error.Messages[i].Message.Replace("\n\n", "\r\n"));
				st.Append("\r\n");
				if (showDetails)
				{
					if (!string.IsNullOrEmpty(error.Messages[i].Details))
					{
						st.Append("Details:\t");
						st.Append(error.Messages[i].Details.Replace("\n\n", "\r\n"));
					}
					st.Append("\r\n");
				}
			}

			string tempFileName = Path.GetTempFileName() + ".txt";
			File.WriteAllText(tempFileName, st.ToString());
			Process process = null;
			
			try
			{
				process = Process.Start(tempFileName);			
			}
			catch(System.ComponentModel.Win32Exception)
			{
                try
                {
                    process = Process.Start("notepad.exe", tempFileName);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    BMessageBox.Show("Failed launching 'notepad.exe'.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
            catch (System.Exception)
			{
				BMessageBox.Show("Failed viewing errors.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if (process != null)
			{
				using (ProgressDialog dialog = new ProgressDialog("Launching text editor...", "Opening error file"))
				{
					dialog.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
					dialog.DisplayCancelButton = false;
					dialog.BackgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
					{
						process.WaitForInputIdle(30000);
					};
					dialog.BackgroundWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
					{
						if (!process.HasExited && process.Responding)
						{
							try
							{
								FileTools.DeleteFileAndRemoveReadOnly(tempFileName);
							}
							catch (System.Exception)
							{
							}
						}
					};
					dialog.ShowDialog();
				}
			}
		}
		/// <summary>
		/// Runs a report built from the StatusList object.
		/// </summary>
		/// <param name="statusList">The StatusList to show in the report.</param>
		public static void RunStatusReport(this StatusList statusList)
		{
			ApplicationGlobal.ReportManager.RunStatusListReport(statusList);
		}
		public static void RunStatusReport(this StatusList statusList, string title)
		{
			ApplicationGlobal.ReportManager.RunStatusListReport(statusList, title);
		}
		public static void RunStatusReportToFile(this StatusList statusList, string title, string fileName)
		{
			ApplicationGlobal.ReportManager.RunStatusListReportToFile(statusList, title, fileName);
		}

		/// <summary>
		/// Displays a message box based on the success of the status list.
		/// </summary>
		/// <param name="statusList">The status list to display a message box from.</param>
		public static void DisplayStatus(this StatusList statusList, string processDescription, bool showReportEvenWhenSuccessful)
		{
			string titleText;
			string message;
			MessageBoxIcon icon;

			if (statusList.Success)
			{
				titleText = "Information";
				icon = MessageBoxIcon.Information;
				if (string.IsNullOrEmpty(processDescription))
				{
					processDescription = "Process";
				}
				message = processDescription + " succeeded.";
				if (statusList.WarningCount > 0)
				{
					message += string.Format(" ({0} {1})\r\nWould you like to view a status report?", statusList.WarningCount, statusList.WarningCount == 1 ? "warning" : "warnings");
				}
				else if (showReportEvenWhenSuccessful && statusList.SuccessCount > 0)
				{
					message += "\r\n\r\nWould you like to view a status report?";
				}
			}
			else
			{
				titleText = "Error";
				icon = MessageBoxIcon.Error;
				message = string.Format("{0} failed with {1} {2}\r\nWould you like to view a status report?", processDescription, statusList.ErrorCount, statusList.ErrorCount == 1 ? "error" : "errors");
			}
			if (statusList.Success && statusList.WarningCount == 0)
			{
				if (!showReportEvenWhenSuccessful || statusList.SuccessCount == 0)
				{
					BMessageBox.Show(message, titleText, MessageBoxButtons.OK, icon);
					return;
				}
			}

			DialogResult result = BMessageBox.Show(message, titleText, MessageBoxButtons.YesNo, icon);
			if (result == DialogResult.Yes)
			{
				statusList.RunStatusReport();
			}
		}
		/// <summary>
		/// Displays a message box based on the success of the status list.
		/// </summary>
		/// <param name="statusList">The status list to display a message box from.</param>
		/// <param name="processDescription">The information to be displayed before saying either the action was successful or that it failed.</param>
		public static void DisplayStatus(this StatusList statusList, string processDescription)
		{
			DisplayStatus(statusList, processDescription, false);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		public static void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails)
		{
			RunListReport(listTable, columnHeaders, reportTitle, titleDetails, -1);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		public static void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize)
		{
			RunListReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, ReportOrientation.Portrait);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		/// <param name="orientation">The orientation of the report to be run.(Portrait or Landscape)</param>
		public static void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation)
		{
			RunListReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, orientation, false);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		/// <param name="orientation">The orientation of the report to be run.(Portrait or Landscape)</param>
		/// <param name="promptDestination">Specifies whether or not the user gets to choose if the repoort is sent to Word, RTF, Excel.</param>
		public static void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination)
		{
			RunListReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, orientation, promptDestination, false);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		/// <param name="orientation">The orientation of the report to be run.(Portrait or Landscape)</param>
		/// <param name="promptDestination">Specifies whether or not the user gets to choose if the repoort is sent to Word, RTF, Excel.</param>
		public static void RunListReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination, bool wordWrap)
		{
			ListReportOptions options = new ListReportOptions();

			options.ColumnHeadersRow = columnHeaders;
			options.TitleText = reportTitle;
			options.HeaderDetailsText = titleDetails;
			options.FontSize = fontSize;
			options.Orientation = orientation;
			options.PromptDestination = promptDestination;
			options.UseWordWrap = wordWrap;
			options.RenderHTML = false;

			ApplicationGlobal.ReportManager.RunListReport(listTable, options);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report in HTML for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		public static void RunListHTMLReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails)
		{
			RunListHTMLReport(listTable, columnHeaders, reportTitle, titleDetails, -1);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report in HTML for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		public static void RunListHTMLReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize)
		{
			RunListHTMLReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, ReportOrientation.Portrait);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report in HTML for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		/// <param name="orientation">The orientation of the report to be run.(Portrait or Landscape)</param>
		public static void RunListHTMLReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation)
		{
			RunListHTMLReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, orientation, false);
		}
		/// <summary>
		/// Shows and Brings to Top the List Report in HTML for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		/// <param name="orientation">The orientation of the report to be run.(Portrait or Landscape)</param>
		/// <param name="promptDestination">Specifies whether or not the user gets to choose if the repoort is sent to Word, RTF, Excel.</param>
		public static void RunListHTMLReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination)
		{
			RunListHTMLReport(listTable, columnHeaders, reportTitle, titleDetails, fontSize, orientation, promptDestination, false);
		}

		/// <summary>
		/// Shows and Brings to Top the List Report in HTML for the data in the DataTable with the specified column headers and title.
		/// </summary>
		/// <param name="listTable">The DataTable containing the data to be displayed in the report.</param>
		/// <param name="columnHeaders">A comma delimited string OR an array of column descriptions (col1,col2,col3) or (colnames() = { "col1", "col2", "col3" })</param>
		/// <param name="reportTitle">The main text to run to be displayed in the top left corner of the report.</param>
		/// <param name="titleDetails">The smaller detail text to be displayed underneath the main title of the report.</param>
		/// <param name="orientation">The orientation of the report to be run.(Portrait or Landscape)</param>
		/// <param name="promptDestination">Specifies whether or not the user gets to choose if the repoort is sent to Word, RTF, Excel.</param>
		public static void RunListHTMLReport(ListReportDataSet.ListDataTable listTable, string columnHeaders, string reportTitle, string titleDetails, double fontSize, ReportOrientation orientation, bool promptDestination, bool wordWrap)
		{
			ListReportOptions options = new ListReportOptions();

			options.ColumnHeadersRow = columnHeaders;
			options.TitleText = reportTitle;
			options.HeaderDetailsText = titleDetails;
			options.FontSize = fontSize;
			options.Orientation = orientation;
			options.PromptDestination = promptDestination;
			options.UseWordWrap = wordWrap;
			options.RenderHTML = true;

			ApplicationGlobal.ReportManager.RunListReport(listTable, options);
		}

		/// <summary>
		/// Shows the form as a modal dialog.
		/// </summary>
		/// <param name="winForm"></param>
		public static DialogResult LaunchFormModal(this Form winForm, object callingObject = null)
		{
			if (winForm is LanbeLia.Dialog.Base.BRALANORForm)
			{
				return ((BRALANORForm)winForm).ShowDialog();
			}
			else
			{
				return winForm.ShowDialog();
			}
		}

		/// <summary>
		/// Checks to see if the focused control is in edit mode, and sends an enter keypress if that's the case. Returns true if the keypress is sent.
		/// </summary>
		/// <returns>True if the keypress is sent.</returns>
		public static bool ForceFocusedControlEndEdit()
		{
			Control focusedControl = KeyPressManager.GetFocusedControl();

			if (focusedControl is BTextBox)
			{
				if (((BTextBox)focusedControl).EditMode)
				{
					SendKeys.Send("{ENTER}");
					return true;
				}
			}
			else if (focusedControl is BGLNumber)
			{
				if (((BGLNumber)focusedControl).EditMode)
				{
					SendKeys.Send("{ENTER}");
					return true;
				}
			}
			else if (focusedControl is BEditAndLookupBase)
			{
				if (((BEditAndLookupBase)focusedControl).EditMode)
				{
					SendKeys.Send("{ENTER}");
					return true;
				}
			}
			else if (focusedControl is LanbeLia.Controls.Base.BRALANORUserControl)
			{
				if (((BRALANORUserControl)focusedControl).EditMode)
				{
					SendKeys.Send("{ENTER}");
					return true;
				}
			}

			return false;
		}

		public static bool ShowAdvancedDatabase()
		{
			if (Debugger.IsAttached)
			{
				return true;
			}

			switch (ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType)
			{
				case DatabaseConfigurationType.Custom:
					if (!ApplicationGlobal.DatabaseSettings.UseDifferentSettingsAsAdmin)
					{
						return false;
					}

					string lockPath = "db.lock";
					string commonFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Sample Vendor");
					lockPath = Path.Combine(commonFolder, lockPath);

					try
					{
						if (File.Exists(lockPath))
						{
							return false;
						}
					}
					catch
					{	//swallow, but ignore the lock file

					}

					return true;
				default:
					return false;
			}
		}
		
		public static void DisposeTransactionScope(TransactionScope transactionScope, LorreviaConnection connection, bool setComplete)
		{
			if (connection != null)
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}

				connection.Dispose();
			}

			if (transactionScope != null)
			{
				if (setComplete)
				{
					transactionScope.Complete();
				}

				try
				{
					transactionScope.Dispose();
				}
				catch (Exception ex)
				{
					if (ex.Message != "Value cannot be null.")
					{
						throw ex;
					}
				}
			}
		}

		/// <summary>
		/// Downloads the examples database from the update server and restores it.
		/// </summary>
		/// <param name="application">Optional application parameter, used when called within loading a new company.</param>
		/// <returns>Whether the process ran to completion or not.</returns>
		public static bool DownloadAndRestoreExamplesDatabase(ApplicationType application = ApplicationType.None)
		{
			bool automaticDownload = true;

			if (application == ApplicationType.None)
			{
				automaticDownload = false;

				application = ApplicationGlobal.ApplicationConstants.ApplicationType;
			}

			LorreviaProvider checkProvider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL, application);

			// Download the file.
			string baseURL = "https://update.vendor.example/support/updates/dotnet/examples/";
			string downloadFile = baseURL + checkProvider.GetDatabasePrefix() + "examples.bak";
			string examplesFolder = MelveTor.Settings.CommonFolderTools.GetCommonFolder(ApplicationGlobal.AdministrationSettings, application);
			string dbName = checkProvider.GetDatabasePrefix() + "Examples";
			string examplesFile = Path.Combine(examplesFolder, checkProvider.GetDatabasePrefix() + "examples.bak");

			// Check whether the database already exists.
			bool databaseExists = ExamplesDatabaseExists(dbName);
			bool downloadCompleted = true;
			if (databaseExists)
			{
				if (BMessageBox.ShowYesNoQuestion($"An examples database for {ApplicationTypeStrings.GetString(application)} already exists. Would you like to overwrite?") != DialogResult.Yes)
				{
					return false;
				}
			}
			else if (!automaticDownload)
			{
				// If this isn't a message from the login manager, ask if they want to create the database.
				if (BMessageBox.ShowYesNoQuestion("This will create a new examples database for this application. Would you like to continue?") != DialogResult.Yes)
				{
					return false;
				}
			}
			// Download the database.
			if (downloadCompleted)
			{
				using (WebDownload webDownload = new WebDownload(downloadFile, examplesFile, "https://update.vendor.example/Support/updates/dotnet/", false))
				{
					webDownload.ShowDialog();
					if (webDownload.cancelled != true)
					{
						webDownload.Close();
					}
					else
					{
						return false;
					}
				}
				Application.DoEvents();
			}

			// If the download is successful restore the database.
			if (!File.Exists(examplesFile))
			{
				return false;
			}

			List<string> args = new List<string>();
			args.Add(examplesFile);
			args.Add(ApplicationTypeStrings.GetString(application));

			ProgressDialog progressDialog = new ProgressDialog("Restoring Examples Database", "Restoring Database", args);
			progressDialog.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			progressDialog.BackgroundWorker.DoWork += ExamplesBackgroundWorker_DoWork;
			progressDialog.ShowDialog();
			ErrorCode error = progressDialog.ProgressObject.ProgressWorkerResult as ErrorCode;
			progressDialog.Dispose();
			progressDialog = null;

			if (!error.Success)
			{
				if (!automaticDownload)
				{
					BMessageBoxWithDetails.Show("Error restoring Examples Database", error.Message);
				}
				return false;
			}
			if (automaticDownload)
			{
				return true;
			}

			DialogResult result = BMessageBox.Show("Database '" + dbName + "' created successfully.\n\nWould you like to set '" + dbName + "' as your current database?", "Add New Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == System.Windows.Forms.DialogResult.Yes)
			{
				ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, application, "Examples");
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks to see if the restored database already exists.
		/// </summary>
		/// <param name="dbName"></param>
		/// <returns></returns>
		private static bool ExamplesDatabaseExists(string dbName)
		{
			try
			{
				string serverName = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
				string dbUser = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
				string dbPwd = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
				string dataFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;
				DatabaseType databaseType = ApplicationGlobal.DatabaseSettings.DatabaseType;
				ApplicationType appType = ApplicationGlobal.ApplicationConstants.ApplicationType;

				DatabaseConnectionInformation connectionToUse = new DatabaseConnectionInformation(databaseType, appType, serverName, string.Empty, dbUser, dbPwd, dataFolder);
				string check = "select count(name) from sysdatabases where name = '" + dbName.Replace("'", "''") + "'";

				return DataTools.ToType<int>(DataTools.ExecuteScalar(connectionToUse, check)) > 0;
			}
			catch
			{
				return false;
			}
		}

		private static void ExamplesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			DatabaseManager dbManager = new LanbeLia.Database.DatabaseManager();

			string serverName = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
			string dbUser = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
			string dbPwd = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
			string dataFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;
			DatabaseType databaseType = ApplicationGlobal.DatabaseSettings.DatabaseType;

			List<string> args = e.Argument as List<string>;

			if (args == null || args.Count != 2)
			{
				e.Result = new ErrorCode(false, "Unable to determine the application type or the local backup file location.");
				return;
			}

			string localBackupFileName = args[0];
			ApplicationType application = ApplicationTypeStrings.GetEnum(args[1]);

			DatabaseConnectionInformation connectionInfo = new DatabaseConnectionInformation(databaseType, application, serverName, string.Empty, dbUser, dbPwd, dataFolder);
			ErrorCode error = dbManager.RestoreDatabaseViaServer(localBackupFileName, "Examples", connectionInfo, null, null, application);

			e.Result = error;
		}

		#region UnoverbloatIt
		/// <summary>
		/// A menu for a multi-line textbox to duplicate the default implementation of right click on a singleline textbox in Windows.
		/// </summary>
		public class StandardTextBoxContextMenu : ContextMenu
		{
			private MenuItem miUndo, miCut, miCopy, miPaste, miDelete, miSelectAll, miSeparator, miSeparator2, miSeparator3;
			private const int WM_CLEAR = 0x0303;

			[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			private static extern int SendMessage(IntPtr hWnd, int msg, int lParam, int wParam);

			/// <summary>
			/// Creates a <see cref="StandardTextBoxContextMenu"/> and sets up all the event handlers.
			/// </summary>
			public StandardTextBoxContextMenu()
			{
				InitializeComponent();
			}

			/// <summary>
			/// Initializes this instance.
			/// </summary>
			private void InitializeComponent()
			{
				this.miUndo = new MenuItem();
				this.miSeparator = new MenuItem();
				this.miSeparator2 = new MenuItem();
				this.miSeparator3 = new MenuItem();
				this.miCut = new MenuItem();
				this.miCopy = new MenuItem();
				this.miPaste = new MenuItem();
				this.miDelete = new MenuItem();
				this.miSelectAll = new MenuItem();

				this.miSeparator.Text = "-";
				this.miSeparator2.Text = "-";
				this.miSeparator3.Text = "-";

				this.miUndo.Text = "&Undo";
				this.miUndo.Click += new EventHandler(miUndo_Click);

				this.miCut.Text = "Cu&t";
				this.miCut.Click += new EventHandler(miCut_Click);

				this.miCopy.Text = "&Copy";
				this.miCopy.Click += new EventHandler(miCopy_Click);

				this.miPaste.Text = "&Paste";
				this.miPaste.Click += new EventHandler(miPaste_Click);

				this.miDelete.Text = "&Delete";
				this.miDelete.Click += new EventHandler(miDelete_Click);

				this.miSelectAll.Text = "Select &All";
				this.miSelectAll.Click += new EventHandler(miSelectAll_Click);

				this.MenuItems.AddRange(new MenuItem[] {
															miUndo,
															miSeparator,
															miCut,
															miCopy,
															miPaste,
															miDelete,
															miSeparator2,
															miSelectAll,
															miSeparator3
				                        });
				this.Popup += new System.EventHandler(StandardTextBoxContextMenu_Popup);
			}

			/// <summary>
			/// Handles the Click event of the miUndo control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
			private void miUndo_Click(object sender, EventArgs e)
			{
				if (this.SourceControl is TextBoxBase)
				{
					TextBoxBase box = (TextBoxBase)this.SourceControl;
					if (box.CanUndo)
					{
						box.Undo();
					}
				}
			}

			/// <summary>
			/// Handles the Click event of the miCut control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
			private void miCut_Click(object sender, EventArgs e)
			{
				if (this.SourceControl is TextBoxBase)
				{
					TextBoxBase box = (TextBoxBase)this.SourceControl;
					if (box.SelectionLength > 0)
					{
						box.Cut();
					}
				}
			}

			/// <summary>
			/// Handles the Click event of the miCopy control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
			private void miCopy_Click(object sender, EventArgs e)
			{
				if (this.SourceControl is TextBoxBase)
				{
					TextBoxBase box = (TextBoxBase)this.SourceControl;
					if (box.SelectionLength > 0)
					{
						box.Copy();
					}
				}
			}

			/// <summary>
			/// Handles the Click event of the miPaste control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
			private void miPaste_Click(object sender, EventArgs e)
			{
				if (this.SourceControl is TextBoxBase)
				{
					TextBoxBase box = (TextBoxBase)this.SourceControl;
					box.Paste();
				}
			}

			/// <summary>
			/// Handles the Click event of the miDelete control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
			private void miDelete_Click(object sender, EventArgs e)
			{
				if (this.SourceControl is TextBoxBase)
				{
					TextBoxBase box = (TextBoxBase)this.SourceControl;
					if (box.SelectionLength > 0)
					{
						MiscTools.StandardTextBoxContextMenu.SendMessage(box.Handle, MiscTools.StandardTextBoxContextMenu.WM_CLEAR, 0, 0);
					}
				}
			}

			/// <summary>
			/// Handles the Click event of the miSelectAll control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
			private void miSelectAll_Click(object sender, EventArgs e)
			{
				if (this.SourceControl is TextBoxBase)
				{
					TextBoxBase box = (TextBoxBase)this.SourceControl;
					box.SelectAll();
				}
			}

			/// <summary>
			/// Handles the Popup event of the StandardTextBoxContextMenu control.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
			private void StandardTextBoxContextMenu_Popup(object sender, EventArgs e)
			{
				if (this.SourceControl is TextBoxBase)
				{
					bool readOnly = false;
					if (this.SourceControl is LanbeLia.Interfaces.IReadOnly)
					{
						IReadOnly controlReadOnly = this.SourceControl as IReadOnly;
						readOnly = controlReadOnly.ReadOnly;
					}

					TextBoxBase box = (TextBoxBase)this.SourceControl;
					bool secured = true;
					if (box is LanbeLia.Interfaces.ISecuredItem)
					{
						if((box as LanbeLia.Interfaces.ISecuredItem).SecurityItem != null
							&& !LanbeLia.Security.SecurityManager.HasAccess((box as LanbeLia.Interfaces.ISecuredItem).SecurityItem, false))
						{
							secured = false;
						}
					}
					if(ApplicationGlobal.User != null && ApplicationGlobal.User.SecurityAccess.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType))
					{
						if (ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] == MelveTor.Security.User.SecurityAccess.NoAccess)
						{
							if(!ApplicationGlobal.User.EnterpriseAdministrator)
							{
								secured = false;
							}
						}
					}
					bool hasText = box.SelectionLength > 0;
					bool canPaste = Clipboard.ContainsText();

					this.miUndo.Enabled = box.CanUndo && box.Enabled && !readOnly && secured;
					this.miCut.Enabled = hasText && box.Enabled && !readOnly && secured;
					this.miCopy.Enabled = hasText;
					this.miPaste.Enabled = canPaste && box.Enabled && !readOnly && secured;
					this.miDelete.Enabled = hasText && box.Enabled && !readOnly && secured;
					if (this.SourceControl is BTextBox)
					{
						(this.SourceControl as BTextBox).Focus();
						if (secured)
						{
							(this.SourceControl as BTextBox).EnterEditMode();
						}
					}
					else if (this.SourceControl is BMaskedTextBox)
					{
						(this.SourceControl as BMaskedTextBox).Focus();
						if (secured)
						{
							(this.SourceControl as BMaskedTextBox).EnterEditMode();
						}
					}
					else if (this.SourceControl is BNumberBox)
					{
						(this.SourceControl as BNumberBox).Focus();
						if (secured)
						{
							(this.SourceControl as BNumberBox).EnterEditMode();
						}
					}
				}
			}
		}
		#endregion
	}
}
