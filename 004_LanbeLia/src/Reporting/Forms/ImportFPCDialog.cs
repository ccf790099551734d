/*
 * Lets the user pick an old program folder, finds the report dat file and the report conversion
 * dictionary file for it, lists the user reports read from the dat file, and hands back the chosen
 * report files and names. Picking a folder, or building the dialog after a dictionary path was
 * saved earlier, runs tbOldProgramFolder_FileDirectorySelected. That handler resolves the dat file
 * through misc.ini or fallback folders, reads its records with BtrieveFileReader, and fills the
 * list view and listReportFilenames side by side. When OK is pressed, OnClosing resolves the
 * folder and dat file again, searches fixed drive folders for the dictionary file, saves both
 * paths to ApplicationSettings and checks the selection. Callers read FilesToImport and
 * ReportNamesToImport after the dialog closes, and both return empty lists until _OldReportDatFile
 * has been set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using LanbeLia.Dialog.Base;
using MelveTor.DataBase.Conversions;
using LanbeLia.Settings;
using static LanbeLia.Settings.ApplicationGlobal;
using MelveTor.Tools;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
	/// <summary>
	/// The two radio buttons choose the mode: pick one or more entries from the detected report
	/// list, or give one report file by hand in tbFileName.
	/// </summary>
	public class ImportFPCDialog : BRALANORForm
	{
		private LanbeLia.Controls.Common.BLabel lbOldProgramLocation;
		private LanbeLia.Controls.Common.BFileBrowserTextBox tbOldProgramFolder;
		private LanbeLia.Controls.GroupPanel gpFilesToImport;
		private LanbeLia.Controls.Common.BRadioButton rbManualSelect;
		private LanbeLia.Controls.Common.BFileBrowserTextBox tbFileName;
		private LanbeLia.Controls.Common.BRadioButton rbDetectedReports;
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BListView lvUserReports;
		private System.Windows.Forms.ColumnHeader reportName;
		
		/// <summary>
		/// Necessary designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;        
        private LanbeLia.Controls.Common.BLabel bLabel1;

		/// <summary>
		/// The getter adds a trailing backslash so later paths can be built by joining strings,
		/// e.g. "C:\Old" becomes "C:\Old\". Empty text stays empty because LastIndexOf returns -1
		/// and Length - 1 is also -1. The setter stores the value as given.
		/// </summary>
		public string OldProgramLocation
		{
			get
			{
				string initialFolder = this.tbOldProgramFolder.EditControl.Text;
				if (initialFolder.LastIndexOf("\\") != (initialFolder.Length - 1))
				{
					initialFolder += "\\";
				}
				return initialFolder;
			}
			set
			{
				this.tbOldProgramFolder.EditControl.Text = value;
			}
		}
		
		/// <summary>
		/// Only the first place tried for the dictionary file; OnClosing may find it somewhere else
		/// and saves that path to ApplicationSettings, not here.
		/// </summary>
		public string OldReportDictFile
		{
			get
			{
				return System.IO.Path.Combine(this.OldProgramLocation, ApplicationGlobal.ApplicationConstants.ReportConversionDictFile);
			}
		}



		/// <summary>
		/// Set by the folder handler, by OnClosing, or by GetUserSpecifiedReportDatFile; it stays
		/// null until one of them succeeds.
		/// </summary>
		private string _OldReportDatFile;
		public string OldReportDatFile
		{
			get
			{
				return this._OldReportDatFile;					
			}
		}

		/// <summary>
		/// In manual mode this returns the text box path as typed, and OnClosing has already
		/// checked it. In list mode each selected report is matched to a full file path.
		/// </summary>
		public List<string> FilesToImport
		{
			get
			{
				// Uses the directory of the saved dat file setting; if that setting is unset, this
				// is null or empty and the result is empty.
				string newBRALANORProgramReportFolder = System.IO.Path.GetDirectoryName(ApplicationSettings.ReportConversionReportDatFile);
				if ((string.IsNullOrEmpty(newBRALANORProgramReportFolder))
					|| (string.IsNullOrEmpty(this.OldReportDatFile))
					|| (string.IsNullOrEmpty(this.OldReportDictFile)))
				{
					return new List<string>();
				}

				if (rbManualSelect.Checked)
				{
					List<string> ret = new List<string>();
					ret.Add(this.tbFileName.BTextBox.Text);
					return ret;
				}
								
				List<string> files = new List<string>();

				if (lvUserReports.SelectedItems.Count == 0)
				{
					return files;
				}

				for (int i = 0; i < lvUserReports.SelectedItems.Count; i++)
				{
					// SelectedIndices[i] can index listReportFilenames because the list view items
					// and that list are appended together, in the same order, after the records
					// are read.
					string testFileLocation = System.IO.Path.Combine(newBRALANORProgramReportFolder, this.listReportFilenames[lvUserReports.SelectedIndices[i]]);
					// The new program's report folder is tried first, then the old program folder.
					// For "SALES.FPC", "<new>\SALES.FPC" wins if it exists, otherwise
					// "C:\Old\SALES.FPC" is used if it exists.
					if (File.Exists(testFileLocation))
					{
						files.Add(testFileLocation);
					}
					else if (File.Exists(System.IO.Path.Combine(this.OldProgramLocation, this.listReportFilenames[lvUserReports.SelectedIndices[i]])))
					{
						files.Add(System.IO.Path.Combine(this.OldProgramLocation, this.listReportFilenames[lvUserReports.SelectedIndices[i]]));
					}
					else
					{
						// If the file is in neither folder, the new folder path is still returned,
						// so the list always has one entry per selected report.
						files.Add(testFileLocation);
					}
				}
				return files;
			}
		}

		/// <summary>
		/// Returns the displayed names, including any " (category)" suffix added for duplicate
		/// names, in the same selection order as FilesToImport. Manual mode always gives an empty
		/// list.
		/// </summary>
		public List<string> ReportNamesToImport
		{
			get
			{
				if ((string.IsNullOrEmpty(this.OldProgramLocation))
					|| (string.IsNullOrEmpty(this.OldReportDatFile))
					|| (string.IsNullOrEmpty(this.OldReportDictFile)))
				{
					return new List<string>();
				}

				if (this.rbManualSelect.Checked)
				{
					return new List<string>();
				}
			
				List<string> files = new List<string>();

				if (lvUserReports.SelectedItems.Count == 0)
				{
					return files;
				}

				for (int i = 0; i < lvUserReports.SelectedItems.Count; i++)
				{
					files.Add(lvUserReports.SelectedItems[i].Text);
				}

				return files;
			}
		}

		/// <summary>
		/// DefaultExtension and FileFilter pass straight through to the manual file browser box.
		/// </summary>
		public string DefaultExtension
		{
			get
			{
				return this.tbFileName.DefaultExtension;
			}
			set
			{
				this.tbFileName.DefaultExtension = value;
			}
		}

		public string FileFilter
		{
			get
			{
				return this.tbFileName.FileFilter;
			}
			set
			{
				this.tbFileName.FileFilter = value;
			}
		}
		/// <summary>
		/// A filter of -1 means the default set of valid import categories is used, not one fixed
		/// category.
		/// </summary>
		public ImportFPCDialog(string titleText, string initialFile)
			:
			this(titleText, initialFile, -1)
		{}
        /// <summary>
        /// Holds the file name for each list view row, at the same index as that row.
        /// </summary>
        private List<string> listReportFilenames = new List<string>();
        /// <summary>
        /// Either -1 (use ReportConversionValidImportCategories) or the only report category to
        /// list.
        /// </summary>
        private int reportCategoryFilter;
        public ImportFPCDialog(string titleText, string initialFile, int reportCategoryFilter)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // Makes the single column as wide as the list, less 25 pixels.
            this.reportName.Width = this.lvUserReports.Width - 25;
            
            // The same handler is also called directly further down when a saved path is present.
            this.tbOldProgramFolder.FileDirectorySelected += new LanbeLia.Controls.Common.FileDirectorySelectedEventHandler(this.tbOldProgramFolder_FileDirectorySelected);
            // The report group stays disabled until a folder has loaded.
            this.gpFilesToImport.Enabled = false;
            // Each assignment fires a CheckedChanged handler that enables the matching controls;
            // manual mode is the state left at the end.
            this.rbDetectedReports.Checked = true;
            this.rbManualSelect.Checked = true;
            this.reportCategoryFilter = reportCategoryFilter;
            this.Text = titleText;
            this.tbFileName.EditControl.Text = initialFile;
            // PervasiveApplicationName, when it is set, takes the place of ApplicationName in the
            // folder label.
            string applicationName = ApplicationGlobal.ApplicationConstants.ApplicationName;
            if (!string.IsNullOrEmpty(ApplicationGlobal.ApplicationConstants.PervasiveApplicationName))
            {
                applicationName = ApplicationGlobal.ApplicationConstants.PervasiveApplicationName;
            }
            this.lbOldProgramLocation.Text =
                "Old " + applicationName + " Program folder";
            // If a dictionary path was saved earlier, the folder box starts at that file's
            // directory and the report list loads at once. This uses hand-built event args whose
            // Cancel flag is not read afterwards.
            if (!string.IsNullOrEmpty(ApplicationSettings.ReportConversionDictFile))
            {
                this.tbOldProgramFolder.EditControl.Text = System.IO.Path.GetDirectoryName(ApplicationSettings.ReportConversionDictFile);
                // Gives the manual file box the old folder path, with its trailing backslash added
                // by OldProgramLocation.
                this.tbFileName.Text = OldProgramLocation;
                LanbeLia.Controls.Common.FileDirectorySelectedEventArgs fileDirectorySelectedEventArgsDummy =
                    new LanbeLia.Controls.Common.FileDirectorySelectedEventArgs(tbOldProgramFolder.EditControl.Text);
                tbOldProgramFolder_FileDirectorySelected(fileDirectorySelectedEventArgsDummy);
            }
        }

		/// <summary>
		/// Both radio handlers do the same thing: the list and its note are enabled only in list
		/// mode, and the file box only in manual mode.
		/// </summary>
		private void rbDetectedReports_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lvUserReports.Enabled = this.rbDetectedReports.Checked;
            this.bLabel1.Enabled = this.lvUserReports.Enabled;
			this.tbFileName.Enabled = this.rbManualSelect.Checked;
		}

		private void rbManualSelect_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lvUserReports.Enabled = this.rbDetectedReports.Checked;
            this.bLabel1.Enabled = this.lvUserReports.Enabled;
			this.tbFileName.Enabled = this.rbManualSelect.Checked;
		}
		
		/// <summary>
		/// Runs when a folder is picked. It finds the dat file, reads its records, and fills the
		/// list view and listReportFilenames together. Setting e.Cancel marks the pick as failed.
		/// </summary>
		private void tbOldProgramFolder_FileDirectorySelected(LanbeLia.Controls.Common.FileDirectorySelectedEventArgs e)
		{
			string initialFolder = e.SelectedFilePath;
			// An empty pick clears the list and disables the report group, so no stale entries can
			// be chosen.
			if (string.IsNullOrEmpty(initialFolder))
			{
				this.gpFilesToImport.Enabled = false;
				this.lvUserReports.Items.Clear();
				return;
			}

			// The text box is rewritten only if the paths differ when case is ignored.
			if (!this.OldProgramLocation.Equals(initialFolder, StringComparison.InvariantCultureIgnoreCase))
			{
				this.OldProgramLocation = initialFolder;
			}

			// If misc.ini exists, it decides where the dat file is. If it does not, the dat file
			// must sit directly in the chosen folder.
			string miscINIFile = System.IO.Path.Combine(this.OldProgramLocation, "misc.ini");
			string reportDatFileFolder = miscINIFile;

			if (!File.Exists(miscINIFile))
			{
				if (File.Exists(System.IO.Path.Combine(this.OldProgramLocation, ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile)))
				{
					reportDatFileFolder = this.OldProgramLocation;
				}
				else
				{
					this.gpFilesToImport.Enabled = false;
					lvUserReports.Items.Clear();
					e.Cancel = true;				
					UserInterface.BMessageBox.Show(
						"Unable to find Old " + LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationName
						+ " settings files in the specified directory.",
						"Invalid Directory Selected",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					return;
				}
			}
			else
			{
				// Returns a folder ending in a backslash, or an empty string when every fallback
				// fails.
				reportDatFileFolder = GetReportDatFileFolder(miscINIFile, this.OldProgramLocation);	
			}


			// When the folder is empty, the user is asked to find the dat file.
			// GetUserSpecifiedReportDatFile sets _OldReportDatFile itself when it succeeds.
			if (!string.IsNullOrEmpty(reportDatFileFolder))
			{
				this._OldReportDatFile = System.IO.Path.Combine(
					reportDatFileFolder, ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile);
			}
			else
			{
				bool reportDatFileResult = this.GetUserSpecifiedReportDatFile();
				if (!reportDatFileResult)
				{						
					gpFilesToImport.Enabled = false;					
					lvUserReports.Items.Clear();
					e.Cancel = true;
					return;
				}				
			}
			
						
			// Both lists are cleared together so list view rows and file names stay matched by
			// index.
			this.lvUserReports.Items.Clear();
			this.listReportFilenames.Clear();
			try
			{
				using (BtrieveFileReader usersdatReader = new BtrieveFileReader(this.OldReportDatFile))
				{
					int statusCode = usersdatReader.OpenFile();

					// If the file cannot be opened, the dialog switches to manual mode and turns
					// off list mode. The group stays enabled so a file can still be typed in.
					if (statusCode != (int)BtrieveFileReader.StatusCodes.Successful)
					{
						this.rbDetectedReports.Enabled = false;						
						this.rbDetectedReports.Checked = false;
						this.rbManualSelect.Checked = true;

						this.gpFilesToImport.Enabled = true;
						this.lvUserReports.Enabled = rbDetectedReports.Checked;
                        this.bLabel1.Enabled = this.lvUserReports.Enabled;
						this.tbFileName.Enabled = rbManualSelect.Checked;

						UserInterface.BMessageBox.Show(
							"An error (" + statusCode.ToString() + ") occurred while trying to read the user reports out of the file "
							+ this.OldReportDatFile + ".",
							"Error Reading User Report List",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						
						e.Cancel = true;
						return;
					}

					// listReports maps display name to file and is sorted by name.
					// listDuplicatedReportNames holds names seen more than once.
					// listReportCategories maps file name to category, ignoring case.
					// listFinishedFileNames holds files already listed.
					List<string> listDuplicatedReportNames = new List<string>();					
					SortedList<string, string> listReports = new SortedList<string, string>();
					Dictionary<string, int> listReportCategories = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
					
					object record = usersdatReader.ReadRecord(ApplicationGlobal.ReportManager.ReportTypeStructureType);
					List<string> listFinishedFileNames = new List<string>();
					// Every branch below reads the next record, so the loop moves forward. It
					// stops when the reader status is not Successful or the record is null.
					while ((usersdatReader.Status == (int)BtrieveFileReader.StatusCodes.Successful)
						&& (record != null))
					{
						int reportType = ApplicationGlobal.ReportManager.GetReportType(record);
						int reportCategory = ApplicationGlobal.ReportManager.GetReportCategory(record);
						string reportFilename = ApplicationGlobal.ReportManager.GetReportFileName(record);
						string reportName = ApplicationGlobal.ReportManager.GetReportName(record);
                        // Records of type 1, and records whose file name matches the old direct
                        // report file name ignoring case, are skipped.
                        if ((reportType == 1)
                            || (reportFilename.ToLower() == ApplicationGlobal.ApplicationConstants.ReportConversionOldDirectReportFilename.ToLower()))//Procedure module
						{
							record = usersdatReader.ReadRecord(ApplicationGlobal.ReportManager.ReportTypeStructureType);
						}
						else if (string.IsNullOrEmpty(reportFilename))
						{
							string oldReportFolder = System.IO.Path.GetDirectoryName(this.OldReportDatFile);
							if (ApplicationGlobal.GetAdditionalReportFilesToImport != null)
							{
								Dictionary<string, string> associatedReportFileReportNames = ApplicationGlobal.GetAdditionalReportFilesToImport(reportType, reportCategory, reportName, record, oldReportFolder);
								foreach (KeyValuePair<string, string> associatedReportFileReportName in associatedReportFileReportNames)
								{
									string fileName = associatedReportFileReportName.Value;
									string reportNameNew = associatedReportFileReportName.Key;
									AddFileToReportImportList(listDuplicatedReportNames, listReports, listReportCategories, reportCategory, fileName, reportNameNew);
									if (!listFinishedFileNames.Contains(fileName))
									{
										listFinishedFileNames.Add(fileName);
									}
								}
							}
							record = usersdatReader.ReadRecord(ApplicationGlobal.ReportManager.ReportTypeStructureType);
						}
						else if ((reportCategoryFilter == -1 && !ApplicationGlobal.ApplicationConstants.ReportConversionValidImportCategories.Contains(reportCategory))
							|| (reportCategoryFilter != -1 && reportCategory != reportCategoryFilter))
						{
							record = usersdatReader.ReadRecord(ApplicationGlobal.ReportManager.ReportTypeStructureType);
						}
						else if (listFinishedFileNames.Contains(reportFilename))
						{
							record = usersdatReader.ReadRecord(ApplicationGlobal.ReportManager.ReportTypeStructureType);
						}
						else
						{							
							AddFileToReportImportList(listDuplicatedReportNames,
								listReports,
								listReportCategories,
								reportCategory,
								reportFilename,
								reportName);							
							
							if (!listFinishedFileNames.Contains(reportFilename))
							{
								listFinishedFileNames.Add(reportFilename);
							}

							record = usersdatReader.ReadRecord(ApplicationGlobal.ReportManager.ReportTypeStructureType);
						}
					}
					// SortedList gives its entries in key order, so the rows appear sorted by
					// report name with matching file names.
					foreach (KeyValuePair<string, string> pair in listReports)
					{
						this.lvUserReports.Items.Add(pair.Key);
						this.listReportFilenames.Add(pair.Value);
					}
				}			
			}
			catch (Exception ex)
			{
				ErrorCode ec = ExceptionTools.GetErrorCode(ex, true);
				MiscTools.DisplayError(
					new ErrorCode(
						false,
						"An error occurred while trying to read the user reports out of the file "
						+ this.OldReportDatFile + ".",
						ec.GetCombinedErrorString()),
					false,
					false);
				e.Cancel = true;
				return;
			}			
			this.gpFilesToImport.Enabled = true;
			// If nothing passed the filters, the dialog is forced into manual mode and list mode
			// is turned off; otherwise list mode is chosen.
			if (this.lvUserReports.Items.Count == 0)
			{
				UserInterface.BMessageBox.Show("No reports found to import for this report category", "No Reports Found",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.rbManualSelect.Checked = true;
				this.rbDetectedReports.Checked = false;
				this.rbDetectedReports.Enabled = false;
			}
			else
			{
				this.rbDetectedReports.Enabled = true;
				this.rbDetectedReports.Checked = true;
			}
			this.lvUserReports.Enabled = rbDetectedReports.Checked;
            this.bLabel1.Enabled = this.lvUserReports.Enabled;
			this.tbFileName.Enabled = rbManualSelect.Checked;
		}

		/// <summary>
		/// Adds one name-to-file entry and adds a category suffix when names clash. Example:
		/// "Sales" with file A in category 3 is stored as "Sales". Then "Sales" with file B in
		/// category 5 renames A's entry to "Sales (3)" and adds "Sales (5)". A third "Sales" in
		/// category 7 is only in the duplicates list, so it just adds "Sales (7)".
		/// </summary>
		private static void AddFileToReportImportList(List<string> listDuplicatedReportNames, 
			SortedList<string, string> listReports, 
			Dictionary<string, int> listReportCategories, 
			int reportCategory, 
			string fileName, 
			string reportName)
		{
			if (listReports.ContainsKey(reportName)
				|| listDuplicatedReportNames.Contains(reportName))
			{
				// Need to figure out the other report
				if (listReports.ContainsKey(reportName))
				{
					string reportNameOld = reportName;
					string fileNameOld = listReports[reportName];
					listReports.Remove(reportName);
					IReportView reportOld;

					// Looks up the base report for that category to get a readable category name.
					// If there is none, or its category is empty, the category number is used.
					LanbeLia.Settings.ApplicationGlobal.ReportManager.GetBaseReportForCategory(
										LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile,
										LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ReportConversionDictFile,
                                        ApplicationGlobal.ApplicationConstants.ReportConverterType,
                                        listReportCategories[fileNameOld],
										reportNameOld,
										out reportOld);
					
					string categoryName = listReportCategories[fileNameOld].ToString();
					if ((reportOld != null)
						&& (!string.IsNullOrEmpty(reportOld.ReportCategory)))
					{
						categoryName = reportOld.ReportCategory;
					}
					reportNameOld += " (" + categoryName + ")";						
					listReports[reportNameOld] = fileNameOld;
					// Keeping the bare name here means later repeats skip this renaming step,
					// because the bare key is no longer in listReports.
					listDuplicatedReportNames.Add(reportName);
				}

				IReportView report;

				LanbeLia.Settings.ApplicationGlobal.ReportManager.GetBaseReportForCategory(
										LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile,
										LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ReportConversionDictFile,
                                        LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ReportConverterType,
                                        reportCategory,
										fileName,
										out report);
				
				string categoryNameNew = reportCategory.ToString();
				if ((report != null)
					&& (!string.IsNullOrEmpty(report.ReportCategory)))
				{
					categoryNameNew = report.ReportCategory;
				}
				// Two entries whose category labels match end up with the same key, and the later
				// file replaces the earlier one.
				reportName += " (" + categoryNameNew + ")";						
				listReports[reportName] = fileName;
			}
			else
			{
				listReports[reportName] = fileName;
			}
			// The category is saved by file name so that a later duplicate can give this entry its
			// suffix.
			listReportCategories[fileName] = reportCategory;
		}
		
		/// <summary>
		/// Checks run only when the dialog closes with OK; any other result closes without checks.
		/// Each failed check cancels the close and returns early, so base.OnClosing runs only when
		/// every check passes.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				// Empty text gives an empty OldProgramLocation, since no backslash is added to an
				// empty string.
				if (string.IsNullOrEmpty(this.OldProgramLocation))
				{
					string errorMessage = "You must specify a folder for the old " + LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationName + " folder.";
					string errorCaption = "Error";
					UserInterface.BalloonTip balloonTip = UserInterface.BalloonTip.GetBallonTip();
					balloonTip.Format(this.tbOldProgramFolder, UserInterface.BalloonTipType.MessageBalloon, errorCaption, errorMessage, UserInterface.BalloonAlignment.BottomRight, UserInterface.BalloonTipIcon.Error);
					balloonTip.Show();
					e.Cancel = true;
					return;
				}
				if (!Directory.Exists(this.OldProgramLocation))
				{
					string errorMessage = "The specified folder does not exist.";
					string errorCaption = "Error";
					UserInterface.BalloonTip balloonTip = UserInterface.BalloonTip.GetBallonTip();
					balloonTip.Format(this.tbOldProgramFolder, UserInterface.BalloonTipType.MessageBalloon, errorCaption, errorMessage, UserInterface.BalloonAlignment.BottomRight, UserInterface.BalloonTipIcon.Error);
					balloonTip.Show();
					e.Cancel = true;
					return;
				}
				
				// Looks for the dictionary file in the old folder first, then in fixed folders on
				// drive C, then asks the user.
				string bizfpcConversionFile = this.OldReportDictFile;

				if(!File.Exists(bizfpcConversionFile))
				{
					// For each ApplicationType, tries "C:\<abbr>", "C:\eq<abbr>" and
					// "C:\eq<abbr>w", and the first file found ends the search. If
					// GetAbbreviationString throws, the remaining tries for that type are skipped.
					foreach(ApplicationType appType in Enum.GetValues(typeof(ApplicationType)))
					{
						string sampleLocation = string.Empty;
                        try
						{
                            sampleLocation = @"C:\" + ApplicationTypeStrings.GetAbbreviationString(appType);
						}
                        catch { continue; }
                        string result = System.IO.Path.Combine(sampleLocation, ApplicationGlobal.ApplicationConstants.ReportConversionDictFile);
                        if (File.Exists(result))
						{
                            bizfpcConversionFile = result;
							break;
						}
                        try
						{
                            sampleLocation = @"C:\eq" + ApplicationTypeStrings.GetAbbreviationString(appType);
						}
                        catch { continue; }
                        result = System.IO.Path.Combine(sampleLocation, ApplicationGlobal.ApplicationConstants.ReportConversionDictFile);
						if (File.Exists(result))
						{
                            bizfpcConversionFile = result;
							break;
						}
                        try
						{
                            sampleLocation = @"C:\eq" + ApplicationTypeStrings.GetAbbreviationString(appType) + "w";
						}
                        catch { continue; }
                        result = System.IO.Path.Combine(sampleLocation, ApplicationGlobal.ApplicationConstants.ReportConversionDictFile);
						if (File.Exists(result))
						{
                            bizfpcConversionFile = result;
							break;
						}
					}
				}
				// A last fixed folder is tried only if no per-type folder had the file.
				if (!File.Exists(bizfpcConversionFile))
				{
                    string result = System.IO.Path.Combine(@"C:\eqspeclw", ApplicationGlobal.ApplicationConstants.ReportConversionDictFile);
                    if (File.Exists(result))
					{
                        bizfpcConversionFile = result;
					}
				}

				if (!File.Exists(bizfpcConversionFile))
				{					
					System.Windows.Forms.DialogResult mbResult = UserInterface.BMessageBox.Show(
						"Unable to find the file '"
						+ ApplicationGlobal.ApplicationConstants.ReportConversionDictFile
						+ "' in the specified folder.  Would you like to specify it's location manually?",
						"Cannot Find " + ApplicationGlobal.ApplicationConstants.ReportConversionDictFile,
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question);
					
					if (mbResult != DialogResult.Yes)
					{
						e.Cancel = true;
						return;
					}

					using (OpenFileDialog dialog = new OpenFileDialog())
					{
						dialog.InitialDirectory = OldProgramLocation;
						dialog.FilterIndex = 0;
						dialog.CheckFileExists = true;
						dialog.DefaultExt = "dat";
						dialog.Filter = "Reports DAT File (" +
							LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ReportConversionDictFile + ")|" + 
                            ApplicationGlobal.ApplicationConstants.ReportConversionDictFile;
						dialog.FileName = ApplicationGlobal.ApplicationConstants.ReportConversionDictFile;

						DialogResult result = dialog.ShowDialog();

						if (result == DialogResult.OK)
						{
							// The chosen file must have exactly the dictionary file's name,
							// ignoring case; any other name cancels the close.
							if (System.IO.Path.GetFileName(dialog.FileName).ToLower() != LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ReportConversionDictFile.ToLower())
							{
								UserInterface.BMessageBox.Show(
									"Invalid file specified",
									"Information",
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
								e.Cancel = true;
								return;
							}
							bizfpcConversionFile = dialog.FileName;
						}
						else
						{
							e.Cancel = true;
							return;
						}
					}
				}
				// The dat file is found again, as in the folder handler, because the folder text
				// may have changed since the list was loaded. OldProgramLocation ends in a
				// backslash, so simple joining builds the misc.ini path.
				string reportDatFileFolder = this.OldProgramLocation;

				string miscINIFile = this.OldProgramLocation + "misc.ini";
				if (!File.Exists(miscINIFile))
				{
                    if (File.Exists(System.IO.Path.Combine(this.OldProgramLocation, ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile)))
					{
						reportDatFileFolder = this.OldProgramLocation;
					}
					else
					{
						this.gpFilesToImport.Enabled = false;
						lvUserReports.Items.Clear();
						e.Cancel = true;				
						UserInterface.BMessageBox.Show(
							"Unable to find Old " + LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationName
							+ " settings files in the specified directory.",
							"Invalid Directory Selected",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						return;
					}
				}
				else
				{
					reportDatFileFolder = GetReportDatFileFolder(miscINIFile, this.OldProgramLocation);	
				}
				
				if (!string.IsNullOrEmpty(reportDatFileFolder))
				{
                    // Both sources of reportDatFileFolder end in a backslash, so joining the
                    // strings gives a valid file path.
                    this._OldReportDatFile = reportDatFileFolder + ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile;
				}
				else
				{
					bool reportDatFileResult = this.GetUserSpecifiedReportDatFile();
					if (!reportDatFileResult)
					{						
						e.Cancel = true;
						return;
					}				
				}
								
				// Both paths are saved here, before the manual-file and selection checks, so they
				// stay saved even if one of those checks cancels the close.
				ApplicationSettings.ReportConversionDictFile = bizfpcConversionFile;
				ApplicationSettings.ReportConversionReportDatFile = this.OldReportDatFile;

				if (this.rbManualSelect.Checked)
				{
					if (string.IsNullOrEmpty(this.tbFileName.BTextBox.Text))
					{
						string errorMessage = "You must specify the FPC you would like to import.";
						string errorCaption = "Error";

						UserInterface.BalloonTip balloonTipN = UserInterface.BalloonTip.GetBallonTip();
						balloonTipN.Format(this.tbFileName, UserInterface.BalloonTipType.MessageBalloon, errorCaption, errorMessage, UserInterface.BalloonAlignment.BottomRight, UserInterface.BalloonTipIcon.Error);
						balloonTipN.Show();
						e.Cancel = true;
						return;
					}
					if (!string.IsNullOrEmpty(this.tbFileName.BTextBox.Text))
					{
						// Paths that are directories, or that end in a backslash, are rejected;
						// "C:\Old\" fails here even if no such folder exists.
						if (Directory.Exists(this.tbFileName.BTextBox.Text) || this.tbFileName.BTextBox.Text.LastIndexOf('\\') == this.tbFileName.BTextBox.Text.Length - 1)
						{
							string errorMessage = "You must specify a file, not a directory.";
							string errorCaption = "Error";
				
							UserInterface.BalloonTip balloonTipN = UserInterface.BalloonTip.GetBallonTip();
							balloonTipN.Format(this.tbFileName, UserInterface.BalloonTipType.MessageBalloon, errorCaption, errorMessage, UserInterface.BalloonAlignment.BottomRight, UserInterface.BalloonTipIcon.Error);
							balloonTipN.Show();
							e.Cancel = true;
							return;
						}

						if (!File.Exists(this.tbFileName.BTextBox.Text))
						{
							string errorMessage = "The specified file does not exist.";
							string errorCaption = "Error";
				
							UserInterface.BalloonTip balloonTipN = UserInterface.BalloonTip.GetBallonTip();
							balloonTipN.Format(this.tbFileName, UserInterface.BalloonTipType.MessageBalloon, errorCaption, errorMessage, UserInterface.BalloonAlignment.BottomRight, UserInterface.BalloonTipIcon.Error);
							balloonTipN.Show();
							e.Cancel = true;
							return;
						}
					}
				}

				// List mode needs at least one selected row; the balloon points at the list.
				if (this.rbDetectedReports.Checked
					&& (this.lvUserReports.SelectedItems.Count == 0))
				{
					string errorMessage = "You must select at least one report to import first.";
					string errorCaption = "Error";

					UserInterface.BalloonTip balloonTipN = UserInterface.BalloonTip.GetBallonTip();
					balloonTipN.Format(this.lvUserReports, UserInterface.BalloonTipType.MessageBalloon, errorCaption, errorMessage, UserInterface.BalloonAlignment.TopRight, UserInterface.BalloonTipIcon.Error);
					balloonTipN.Show();
					e.Cancel = true;
					return;
				}
			}
            base.OnClosing(e);
		}

		/// <summary>
		/// Works out which folder holds the dat file for an old program folder. It returns the
		/// folder with a trailing backslash, oldProgramLocation as given, or an empty string.
		/// Callers treat an empty result as a reason to ask the user.
		/// </summary>
		public static string GetReportDatFileFolder(string miscINIFile, string oldProgramLocation)
		{		
			string reportDatFileFolder = string.Empty;
			string miscINIFileData = string.Empty;
			FileStream miscINIStream = null;
			StreamReader miscINIStreamReader = null;

			// Without misc.ini, only the program folder itself is tried, and it is returned
			// without adding a backslash.
			if (!File.Exists(miscINIFile))
			{				
                if (File.Exists(System.IO.Path.Combine(oldProgramLocation, ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile)))
				{
					return oldProgramLocation;
				}	
				return string.Empty;
			}

			// Read errors are ignored; the data stays empty, so only the fallbacks below can give
			// a folder.
			try
			{
				miscINIStream = new FileStream(miscINIFile, FileMode.Open);
				miscINIStreamReader = new StreamReader(miscINIStream);
				miscINIFileData = miscINIStreamReader.ReadToEnd();
			}
			catch
			{ }
			finally
			{
				if (miscINIStreamReader != null)
				{
					miscINIStreamReader.Close();
				}
				if (miscINIStream != null)
				{
					miscINIStream.Close();
				}
			}

			// Takes the text after the first "NetCommon=" up to the next line break. For
			// "NetCommon=F:\Share\r\n" the value is "F:\Share", which becomes "F:\Share\" below.
			int netCommonIndex = miscINIFileData.IndexOf("NetCommon=");

			if (netCommonIndex > -1)
			{
				netCommonIndex += "NetCommon=".Length;

				int carriageReturnIndex = miscINIFileData.IndexOfAny(new char[] {'\n', '\r'}, netCommonIndex);			
				
				string netCommonValue;
				if (carriageReturnIndex > -1)
				{	
					netCommonValue = miscINIFileData.Substring(netCommonIndex, carriageReturnIndex - netCommonIndex);
				}
				else
				{
					netCommonValue = miscINIFileData.Substring(netCommonIndex);
				}

				if ((netCommonValue.LastIndexOf("\\") != (netCommonValue.Length - 1)))
				{
					netCommonValue += "\\";
				}

				// The NetCommon folder is used only if the dat file actually exists there.
				if ((netCommonValue.ToLower() != "none")
                    && (File.Exists(netCommonValue + ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile)))
				{
					reportDatFileFolder = netCommonValue;
				}
			}
			// Fallback order: NetCommon folder, then the program folder if it has the dat file,
			// then the directory of the saved dat setting, which is not checked for existence.
			if (string.IsNullOrEmpty(reportDatFileFolder)
                && (File.Exists(System.IO.Path.Combine(oldProgramLocation, ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile))))
			{
				reportDatFileFolder = oldProgramLocation;
			}
			if (string.IsNullOrEmpty(reportDatFileFolder)
				&& !string.IsNullOrEmpty(ApplicationSettings.ReportConversionReportDatFile))
			{
				reportDatFileFolder = System.IO.Path.GetDirectoryName(ApplicationSettings.ReportConversionReportDatFile);
			}

			// An empty result stays empty, since -1 equals Length - 1 when Length is 0, so callers
			// can still see that nothing was found.
			if ((reportDatFileFolder.LastIndexOf("\\") != (reportDatFileFolder.Length - 1)))
			{
				reportDatFileFolder += "\\";
			}

			return reportDatFileFolder;
		}

		/// <summary>
		/// Asks the user to find the dat file and stores the choice in _OldReportDatFile. It
		/// returns false if the user says No or cancels the file dialog.
		/// </summary>
		private bool GetUserSpecifiedReportDatFile()
		{			
			System.Windows.Forms.DialogResult mbResult = UserInterface.BMessageBox.Show(
				"Unable to locate the file '" + ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile + "'.  Would you like to specify the location of this file yourself?",
				"Cannot Find File",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question);
			
			// Only No stops here; any other answer goes on to the file dialog.
			if (mbResult == System.Windows.Forms.DialogResult.No)
			{
                UserInterface.BMessageBox.Show(
                    "Unable to continue with import.  Could not find file '" + ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile + "'.",
                    "Error Importing FPC File",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
				return false;
			}

			DialogResult result;
			bool found;
			// The loop repeats only through continue after a bad pick; the final break ends it
			// after a good pick or a cancelled dialog.
			while (true)
			{
				using (OpenFileDialog dialog = new OpenFileDialog())
				{                
					dialog.InitialDirectory = this.OldProgramLocation;
					dialog.FilterIndex = 0;
					dialog.CheckFileExists = true;
					dialog.DefaultExt = "dat";
					dialog.Filter = "Reports DAT File (*.dat)|*.dat";
                    dialog.FileName = ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile;

                    result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Rejects a file of zero length, or one whose name does not exactly match
                        // the dat file name (case counts here, unlike the dictionary check).
                        if ((File.Exists(dialog.FileName) && (new FileInfo(dialog.FileName).Length <= 0))
                            || (System.IO.Path.GetFileName(dialog.FileName) != ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile))
                        {
                            UserInterface.BMessageBox.Show(
                                "You have specified an invalid file.  Please select the file '" + ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile + "'.",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            continue;
                        }
                        if (string.IsNullOrEmpty(dialog.FileName))
                        {
                            UserInterface.BMessageBox.Show(
                                "You did not specify the location of '" + ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile + "'.  Please find the file.",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            continue;
                        }

                        this._OldReportDatFile = dialog.FileName;
                        found = true;
                        break;
                    }

					// Reached when the file dialog is not closed with OK; the import cannot go on
					// without the dat file.
					UserInterface.BMessageBox.Show(
						"Unable to continue with import.  Could not find file '"
						+ ApplicationGlobal.ApplicationConstants.ReportConversionReportDatFile + "'.",
						"Error Importing FPC File",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					found = false;
				}
				break;
			}
            return found;
		}

		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbOldProgramLocation = new LanbeLia.Controls.Common.BLabel();
			this.tbOldProgramFolder = new LanbeLia.Controls.Common.BFileBrowserTextBox();
			this.gpFilesToImport = new LanbeLia.Controls.GroupPanel();
			this.lvUserReports = new LanbeLia.Controls.Common.BListView();
			this.reportName = new System.Windows.Forms.ColumnHeader();
			this.rbDetectedReports = new LanbeLia.Controls.Common.BRadioButton();
			this.tbFileName = new LanbeLia.Controls.Common.BFileBrowserTextBox();
			this.rbManualSelect = new LanbeLia.Controls.Common.BRadioButton();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.gpFilesToImport.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbOldProgramLocation
			// 
			this.lbOldProgramLocation.AutoSize = true;
			this.lbOldProgramLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbOldProgramLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbOldProgramLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOldProgramLocation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbOldProgramLocation.Location = new System.Drawing.Point(12, 15);
			this.lbOldProgramLocation.Name = "lbOldProgramLocation";
			this.lbOldProgramLocation.Size = new System.Drawing.Size(189, 13);
			this.lbOldProgramLocation.TabIndex = 0;
			this.lbOldProgramLocation.Text = "Old <APPLICATION> Program Folder:";
			// 
			// tbOldProgramFolder
			// 
			this.tbOldProgramFolder.BroswerFormTitle = "Please Select Old Program Folder";
			this.tbOldProgramFolder.BrowserType = LanbeLia.Controls.Common.BrowserType.Directory;
			this.tbOldProgramFolder.DefaultExtension = "";
			this.tbOldProgramFolder.FileBrowserMode = LanbeLia.Controls.Common.FileBrowserMode.Open;
			this.tbOldProgramFolder.FileFilter = "all files (*.*)|*.*";
			this.tbOldProgramFolder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbOldProgramFolder.Location = new System.Drawing.Point(12, 31);
			this.tbOldProgramFolder.Name = "tbOldProgramFolder";
			this.tbOldProgramFolder.RequireExistingFile = true;
			this.tbOldProgramFolder.Size = new System.Drawing.Size(456, 23);
			this.tbOldProgramFolder.TabIndex = 1;
			// 
			// gpFilesToImport
			// 
			this.gpFilesToImport.Controls.Add(this.bLabel1);
			this.gpFilesToImport.Controls.Add(this.lvUserReports);
			this.gpFilesToImport.Controls.Add(this.rbDetectedReports);
			this.gpFilesToImport.Controls.Add(this.tbFileName);
			this.gpFilesToImport.Controls.Add(this.rbManualSelect);
			this.gpFilesToImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpFilesToImport.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpFilesToImport.HeaderText = "Report(s) To Import";
			this.gpFilesToImport.Location = new System.Drawing.Point(12, 60);
			this.gpFilesToImport.Name = "gpFilesToImport";
			this.gpFilesToImport.Size = new System.Drawing.Size(456, 278);
			this.gpFilesToImport.TabIndex = 2;
			// 
			// lvUserReports
			// 
			this.lvUserReports.AutoArrange = false;
			this.lvUserReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.reportName});
			this.lvUserReports.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvUserReports.FullRowSelect = true;
			this.lvUserReports.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvUserReports.HideSelection = false;
			this.lvUserReports.Location = new System.Drawing.Point(18, 47);
			this.lvUserReports.Name = "lvUserReports";
			this.lvUserReports.ShowGroups = false;
			this.lvUserReports.Size = new System.Drawing.Size(432, 146);
			this.lvUserReports.TabIndex = 1;
			this.lvUserReports.UseCompatibleStateImageBehavior = false;
			this.lvUserReports.View = System.Windows.Forms.View.Details;
			// 
			// reportName
			// 
			this.reportName.Text = "Report Name";
			// 
			// rbDetectedReports
			// 
			this.rbDetectedReports.AutoSize = true;
			this.rbDetectedReports.BackColor = System.Drawing.Color.Transparent;
			this.rbDetectedReports.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbDetectedReports.ForeColor = System.Drawing.Color.MediumBlue;
			this.rbDetectedReports.Location = new System.Drawing.Point(6, 24);
			this.rbDetectedReports.Name = "rbDetectedReports";
			this.rbDetectedReports.ReadOnly = false;
			this.rbDetectedReports.SelectedValue = null;
			this.rbDetectedReports.Size = new System.Drawing.Size(135, 17);
			this.rbDetectedReports.TabIndex = 0;
			this.rbDetectedReports.TabStop = true;
			this.rbDetectedReports.Text = "Detected User Reports";
			this.rbDetectedReports.UseVisualStyleBackColor = false;
			this.rbDetectedReports.Value = "Manually select FPC report file to import";
			this.rbDetectedReports.CheckedChanged += new System.EventHandler(this.rbDetectedReports_CheckedChanged);
			// 
			// tbFileName
			// 
			this.tbFileName.BroswerFormTitle = "Select FPC To Import";
			this.tbFileName.BrowserType = LanbeLia.Controls.Common.BrowserType.File;
			this.tbFileName.DefaultExtension = "fpc";
			this.tbFileName.FileBrowserMode = LanbeLia.Controls.Common.FileBrowserMode.Open;
			this.tbFileName.FileFilter = "Old BRALANOR Reports (*.fpc)|*.fpc";
			this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbFileName.Location = new System.Drawing.Point(18, 247);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.RequireExistingFile = true;
			this.tbFileName.Size = new System.Drawing.Size(432, 23);
			this.tbFileName.TabIndex = 3;
			// 
			// rbManualSelect
			// 
			this.rbManualSelect.AutoSize = true;
			this.rbManualSelect.BackColor = System.Drawing.Color.Transparent;
			this.rbManualSelect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbManualSelect.ForeColor = System.Drawing.Color.MediumBlue;
			this.rbManualSelect.Location = new System.Drawing.Point(6, 224);
			this.rbManualSelect.Name = "rbManualSelect";
			this.rbManualSelect.ReadOnly = false;
			this.rbManualSelect.SelectedValue = null;
			this.rbManualSelect.Size = new System.Drawing.Size(216, 17);
			this.rbManualSelect.TabIndex = 2;
			this.rbManualSelect.TabStop = true;
			this.rbManualSelect.Text = "Manually select FPC report file to import";
			this.rbManualSelect.UseVisualStyleBackColor = false;
			this.rbManualSelect.Value = "Manually select FPC report file to import";
			this.rbManualSelect.CheckedChanged += new System.EventHandler(this.rbManualSelect_CheckedChanged);
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(292, 352);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 3;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 344);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(450, 2);
			this.bevelLine1.TabIndex = 9;
			this.bevelLine1.TabStop = false;
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.LightGray;
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(21, 197);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(341, 13);
			this.bLabel1.TabIndex = 4;
			this.bLabel1.Text = "NOTE:  Using the list above, you can select multiple reports to import.";
			// 
			// ImportFPCDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 389);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.gpFilesToImport);
			this.Controls.Add(this.tbOldProgramFolder);
			this.Controls.Add(this.lbOldProgramLocation);
			this.Name = "ImportFPCDialog";
			this.Text = "Import FPC Report";
			this.gpFilesToImport.ResumeLayout(false);
			this.gpFilesToImport.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
