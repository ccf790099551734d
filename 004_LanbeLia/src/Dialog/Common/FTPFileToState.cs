/*
 * Lets the user pick a local file and upload it over FTP into a folder for the licensed county and
 * unit. The OK handler checks that the file exists, then runs SendFile on a progress dialog's
 * background worker. During the upload, client_OnFileUploadDataSent reports the percentage and
 * passes a cancel request back to the FTP client. The ErrorCode that SendFile returns is then read
 * back to choose between closing the form and showing an error or cancellation message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Threading;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Common
{
    public partial class FTPFileToState : BRALANORForm
    {
        /// <summary>
        /// One client instance is shared: the constructor applies the transfer settings, and
        /// SendFile uses it later on the worker thread.
        /// </summary>
        private IxroZa ftpClient = new IxroZa("ftp://stateftp.example", "FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER", false);
        private ProgressDialog progressDialog;

        public FTPFileToState(string remotePath)
        {
            InitializeComponent();

            textBoxFileToUpload.Text = ApplicationGlobal.UserApplicationSettings.LastBackupFilePath;

            ftpClient.UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP;
            ftpClient.UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
            ftpClient.BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;

			// Only the non-Win32 mode gets a remote base path set here.
			if (!ApplicationGlobal.AdministrationSettings.UseWin32FTP)
				ftpClient.RemotePath = "County";
        }

		/// <summary>
		/// Send the file to the FTP site.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// The ErrorCode returned by SendFile goes into e.Result, so failures come back as a
			// value rather than as an exception.
			var fileToUpload = DataTools.ToType<string>(e.Argument);

			e.Result = SendFile(fileToUpload);
		}
        
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.FileName = "";
                ofd.Filter = "All Files (*.*)|*.*";
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // FileOk fires only when the user confirms a file, so cancelling the browse dialog
                // leaves the text box unchanged.
                ofd.FileOk += ofd_FileOk;
                ofd.ShowDialog();
            }
        }

        private void ofd_FileOk(object sender, CancelEventArgs e)
        {
            textBoxFileToUpload.Text = ((OpenFileDialog)sender).FileName;
        }

		/// <summary>
		/// Received as we're uploading the file and allows us to cancel the upload.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void client_OnFileUploadDataSent(object sender, FtpEventArgs e)
		{
            // The cast to double avoids integer division, which would give 0 until the end; for
            // example, 512 of 2048 bytes gives 0.25 * 100 = 25.
            var percentUploaded =(int)((double)e.BytesTransferred / e.TotalFileLength * 100);

            progressDialog.ProgressObject.SetProgress(percentUploaded, 100, "Uploading file to the State of Michigan...");

			// Setting e.Cancel is how a cancel request in the progress dialog reaches the FTP
			// transfer.
			if	(progressDialog.ProgressObject.CancellationPending())
				e.Cancel = true;
		}

		private ErrorCode SendFile(string fileNameToUpload)
		{
			FileInfo fileInfo;

			fileInfo = new FileInfo(fileNameToUpload);
			ftpClient.OnFileUploadDataSent += client_OnFileUploadDataSent;

			try
			{
				string fullFilePathName = fileNameToUpload;
				string fileName;
                string countyFolder;
                string localFolder;
                string destinationPath;
                
                // Keeps the text after the last backslash, so "C:\Backups\data.zip" gives
                // "data.zip"; a path with no backslash gives -1 + 1 = 0 and keeps the whole
                // string.
                fileName = fullFilePathName.Substring(fullFilePathName.LastIndexOf("\\") + 1);

				//if the user is in a state other than Michigan, don't send the file.
				if (!ApplicationGlobal.License.State.Equals("MI", StringComparison.InvariantCultureIgnoreCase) &&
					!ApplicationGlobal.License.State.Equals("Michigan", StringComparison.InvariantCultureIgnoreCase))
					return new ErrorCode(false, "This feature only works for units in Michigan. Your state: " + ApplicationGlobal.License.State);

                //the County we will save the file in
                    string[] licensedToTokens = ApplicationGlobal.License.LicensedTo.Split(',');

                    countyFolder = ApplicationGlobal.License.County;
                    localFolder = ApplicationGlobal.License.Unit;

					// A township uses its unit name plus " Township"; any other unit type uses the
					// first comma-separated part of LicensedTo, e.g. "City of Alpha" from "City of
					// Alpha, Beta County".
					if (ApplicationGlobal.License.UnitType == UnitType.Township)
						localFolder += " Township";
					else
						localFolder = licensedToTokens[0];

                    if	(ApplicationGlobal.License.ImpersonatingUnit)
                    {
                        // Only when impersonating and LicensedTo has exactly two comma parts are
                        // the folders re-derived from that text. For example, "City of Alpha"
                        // becomes "Alpha".
                        if (licensedToTokens.Length == 2)
                        {
                            // Watch out for things like Schoolcraft C.V.T.
                            if (licensedToTokens[1].IndexOf("County", StringComparison.InvariantCultureIgnoreCase) > -1)
                                countyFolder = licensedToTokens[1].Substring(licensedToTokens[1].IndexOf("County", StringComparison.InvariantCultureIgnoreCase) + 10);

							if (licensedToTokens[0].IndexOf(" of ", StringComparison.InvariantCultureIgnoreCase) >-1)
								localFolder = licensedToTokens[0].Substring(licensedToTokens[0].IndexOf(" of ", StringComparison.InvariantCultureIgnoreCase) + 4);
                        }
					}

				// The county folder must already exist on the server; only the unit subfolder
				// below it is created when missing.
				destinationPath = countyFolder;

				//first check that the folder exists
				if	(!ftpClient.DirectoryExists(destinationPath))
					return new ErrorCode(false, $"Could not find directory for {destinationPath}");

                //if this is a CVT we really don't have to create any subfolders
                if	(ApplicationGlobal.License.UnitType != UnitType.CountyVehicleTaxCommission)
                    destinationPath = destinationPath + "/" + localFolder;

                //now create our subfolders as necessary
                if	(!ftpClient.DirectoryExists(destinationPath))
                    ftpClient.CreateDirectory(destinationPath);
					
                //and finally upload the file
				ftpClient.UploadFile(fullFilePathName, destinationPath + "/" + fileName);

				// Builds the location shown on success, e.g. 'Beta' County, 'Alpha'; a CVT shows
				// only the county.
				var displayPath = $"'{countyFolder}' County";

				if (ApplicationGlobal.License.UnitType != UnitType.CountyVehicleTaxCommission)
                    displayPath += $", '{localFolder}'";

                return new ErrorCode(true, displayPath);
			}

			catch (Exception ex)
			{
				// Any exception, including one from the checks above, becomes a failed ErrorCode
				// with details, so the worker ends with a result.
				return new ErrorCode(false, "Error Uploading file.", ExceptionTools.GetExceptionDetailsString(ex, ApplicationGlobal.License));
			}
		}

		private void okCancel1_CancelClicked(object sender, EventArgs e)
		{
			Close();
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// Validates the path before any progress dialog or FTP work starts.
			if (!File.Exists(textBoxFileToUpload.Text))
			{
				BMessageBox.Show("File '" + textBoxFileToUpload.Text + "' not found.", "Error", MessageBoxButtons.OK,
								 MessageBoxIcon.Error);
				return;
			}

			progressDialog = new ProgressDialog("Uploading file to the State of Michigan...", "Uploading File",
												textBoxFileToUpload.Text);
			progressDialog.BackgroundWorker.DoWork += backgroundWorker_DoWork;
			progressDialog.BackgroundWorker.WorkerReportsProgress = true;

			// Blocks until the worker finishes or is cancelled.
			progressDialog.ShowDialog();

			// A DialogResult of None keeps this form open, so the user can retry or choose another
			// file.
			if (progressDialog.Result == CompletionResult.Cancelled)
			{
				DialogResult = DialogResult.None;
				BMessageBox.ShowInformation("File Upload Cancelled.");
				return;
			}

			// Both the progress dialog and the worker's own ErrorCode must report success before
			// the form returns OK.
			if (progressDialog.Result == CompletionResult.Completed && progressDialog.ErrorCode.Success)
			{
				if (progressDialog.ProgressWorkerResult != null)
				{
                    if (progressDialog.ProgressWorkerResult is ErrorCode)
					{
						var erc = progressDialog.ProgressWorkerResult as ErrorCode;
						if (!erc.Success)
						{
							DialogResult = DialogResult.None;
							MiscTools.DisplayError(erc, true, "Error Uploading File");
							return;
						}

						DialogResult = DialogResult.OK;
						BMessageBox.ShowInformation($"Successfully uploaded file to {erc.Message} folder.");
                    }
				}
			}
			else
			{
				DialogResult = DialogResult.None;

				if (!progressDialog.ErrorCode.Success)
					MiscTools.DisplayError(progressDialog.ErrorCode, true, "Error Uploading File");

				return;
			}

			// Reached after a successful upload, or when the worker result is null or not an
			// ErrorCode.
			Close();
		}
    }
}
