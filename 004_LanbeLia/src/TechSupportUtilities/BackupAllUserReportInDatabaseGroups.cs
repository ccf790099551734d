/*
 * Backs up the user reports of every shared database in the current group into one zip file. Run
 * asks for a destination and then hosts BackgroundWorker_ZipExport in a progress dialog. The
 * worker queries each shared database's reports, writes each row to its own XML file in the temp
 * folder, zips those files and deletes them. The two methods share the error and numReports
 * fields: Run resets both before opening the dialog and reads them after it closes, to show either
 * the error or the count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.Reporting.Other;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;
using MelveTor.Settings;
using MelveTor.DataSets;

namespace LanbeLia.TechSupportUtilities
{
	public class BackupAllUserReportInDatabaseGroups : Utility
	{

		/// <summary>
		/// Number of report files handed to the zipper in the latest run. Run shows it only when
		/// error still reports success.
		/// </summary>
		private int numReports = 0;
		public override string Name
		{
			get { return "Backup All User Reports In Group"; }
		}

        /// <summary>
        /// Outcome of the latest worker run. It becomes a failure ErrorCode when a query or the zip
        /// step throws.
        /// </summary>
        private ErrorCode error = new ErrorCode(true);

		public BackupAllUserReportInDatabaseGroups()
		{
		}

		public override void Run()
		{
			string toLocation = String.Empty;

			using(GetFile getFileName = new GetFile("Enter Export File Name:", string.Empty))
			{
				getFileName.RequireFileExists = false;
				getFileName.OpenFileDialog.Filter = "Zip Files (*.zip)|*.zip";

				DialogResult wantDialogResult = getFileName.ShowDialog();

				// Cancel or a blank name ends the utility before anything is queried.
				if(wantDialogResult != DialogResult.OK || String.IsNullOrEmpty(getFileName.FileName))
				{
					return;
				}

				toLocation = getFileName.FileName;
			}

			// Both shared fields are reset on each run, so a count or failure from an earlier run
			// is not reported again.
			numReports = 0;
			error = new ErrorCode(true);
			using(ProgressDialog dlg = new ProgressDialog("Zipping Exported Report File...", "Export Reports", toLocation))
			{
				// No cancellation is offered. The worker runs until it finishes or hits its first
				// error.
				dlg.DisplayCancelButton = false;
				dlg.BackgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorker_ZipExport);

				dlg.ShowDialog();
			}

			// The error is checked only after the dialog closes, so a failure replaces the success
			// count.
			if(!error.Success) { MiscTools.DisplayError(error, false, false); return; }

			BMessageBox.Show(numReports + " reports backed up successfully.",
				"Backup Reports", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void BackgroundWorker_ZipExport(object sender, DoWorkEventArgs e)
		{
			error = new ErrorCode(true);
			// The target path comes in as the worker argument. It may be renamed below so that an
			// existing zip is not overwritten.
			string toLocation = e.Argument.ToType<string>();

			// Get all shared DB's in group:
			SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] dbs =
					ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);

			// Collects every temp XML path written, across all databases, both for zipping and for
			// deletion at the end.
			List<string> tempLocationsToTab = new List<string>();
			// Loop through all shared databases for current group:
			foreach(SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow db in dbs)
			{
				// Every query runs on the administration database connection, with a 300-second
				// connect timeout added. Only each shared database row's application value changes
				// the WHERE clause.
				LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.AdministrationSettings.DbInfo.DBType);

				string sql = "SELECT " + provider.DelimitColumns("id", "application", "filename", "reportNamespace", "reportCategoryName",
					"reportOrientation", "lastModifiedDate", "reportData") +
						"FROM UserREports " +
						"WHERE " + provider.DelimitEqual("application", db.application);

				string connectionString = ApplicationGlobal.AdministrationSettings.DbInfo.ConnectionString + "; Connect Timeout=300";
				DataTable dt = null;
				try
				{
					using(LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo.DBType, connectionString))
					{
						conn.Open();
						dt = DataTools.GetDataTable(conn, sql);
					}
				}
				catch(Exception ex)
				{
					// A failed query ends the whole backup, so no zip is written for any database.
					error = new ErrorCode(ex);
					return;
				}

				if(dt != null && dt.Rows.Count > 0)
				{
					foreach(DataRow dr in dt.Rows)
					{
						string filename = dr["filename"].ToType<string>();

						// Characters not allowed in file names are stripped from the report name; if that file
						// already exists, a suffix is added, for example "Budget(1).xml" and then
						// "Budget(2).xml".
						string safeName = String.Join("", filename.Split(Path.GetInvalidFileNameChars()));
						// GetTempPath ends with a directory separator, so plain concatenation
						// gives a valid path.
						string fileToWrite = Path.GetTempPath() + safeName + ".xml";
						int i = 1;
						while(File.Exists(fileToWrite))
						{
							fileToWrite = Path.GetTempPath() + safeName + "(" + i + ").xml";
							i++;
						}
						tempLocationsToTab.Add(fileToWrite);

						string reportData = DataTools.ToType<string>(dr["reportData"]);
						string fname = DataTools.ToType<string>(dr["filename"]);
						string nspace = DataTools.ToType<string>(dr["reportNamespace"]);

						int rotation = DataTools.ToType<int>(dr["reportOrientation"]);
						string catname = DataTools.ToType<string>(dr["reportCategoryName"]);
						int app = DataTools.ToType<int>(dr["application"]);


						//Write File to temp directory
						XmlTextWriter xmlwriter = new XmlTextWriter(fileToWrite, null);

						xmlwriter.Formatting = Formatting.Indented;
						xmlwriter.Indentation = 6;
						xmlwriter.Namespaces = false;

						// Each file holds one UserReport root with six child elements in this
						// order. application and reportOrientation are written as integer text.
						xmlwriter.WriteStartDocument();

						xmlwriter.WriteStartElement("", "UserReport", ""); // UserReport

						xmlwriter.WriteStartElement("", "reportData", "");
						xmlwriter.WriteString(reportData);
						xmlwriter.WriteEndElement();

						xmlwriter.WriteStartElement("", "filename", "");
						xmlwriter.WriteString(fname);
						xmlwriter.WriteEndElement();

						xmlwriter.WriteStartElement("", "reportNamespace", "");
						xmlwriter.WriteString(nspace);
						xmlwriter.WriteEndElement();

						xmlwriter.WriteStartElement("", "reportCategoryName", "");
						xmlwriter.WriteString(catname);
						xmlwriter.WriteEndElement();

						xmlwriter.WriteStartElement("", "application", "");
						xmlwriter.WriteString(app.ToString());
						xmlwriter.WriteEndElement();

						xmlwriter.WriteStartElement("", "reportOrientation", "");
						xmlwriter.WriteString(rotation.ToString());
						xmlwriter.WriteEndElement();

						xmlwriter.WriteEndElement();

						xmlwriter.Flush();
						// Closing releases the file before the zip step and the final delete need
						// it.
						xmlwriter.Close();
					}
				}
			}
			string origLocation = toLocation;
			int j = 1;
			// Drops the last four characters and adds a counter. For example, if "Reports.zip"
			// exists the archive becomes "Reports(1).zip", and if that also exists,
			// "Reports(2).zip".
			while(File.Exists(toLocation))
			{
				toLocation = origLocation.Substring(0, origLocation.Length - 4) + "(" + j + ").zip";
				j++;
			}

			// Write the zip file.
			try
			{
				// Report-group signature stamping is used here instead of application-type
				// signing.
				Zipper zipper = new Zipper(toLocation, 5, 10000);
				zipper.SignWithApplicationType = false;
				zipper.ZipSigniture = ZipCommentInfo.ReportGroupSignature;
				ArrayList zipList = new ArrayList(); // File name list

                foreach (string tempLocation in tempLocationsToTab)
                {
                    zipList.Add(tempLocation);
                    // The count goes up as each file is queued, before ZipFiles runs. If zipping
                    // throws, error is set and Run shows the error instead of this count.
                    numReports++;
                }

                zipper.ZipFiles(zipList);
			}
			catch(Exception ex)
			{
				error = new ErrorCode(ex);
			}
			try
			{
				// Temp files are removed whether or not zipping succeeded. The first failed delete
				// stops the remaining deletes, and the exception is ignored.
				foreach(string tempLocation in tempLocationsToTab)
				{
					File.Delete(tempLocation);
				}
			}
            catch { }
		}
	}
}
