/*
 * Shows a dialog that lets the user pick a local file and upload it over FTP. With run-silent set,
 * failures are stored in ProcessErrorCode instead of being shown. The constructor fills the path
 * box and configures the shared ftpClient. Clicking OK calls UploadFile, which checks that the
 * file exists and then opens a ProgressDialog whose BackgroundWorker runs backgroundWorker_DoWork.
 * That worker calls SendFile, which creates any missing remote directories and uploads the file,
 * reporting progress through client_OnFileUploadDataSent. UploadFile then reads the dialog result
 * and the worker's ErrorCode to decide whether to close with OK or stay open.
 */
#region Imports

using MelveTor;
using MelveTor.Threading;
using MelveTor.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


#endregion

namespace LanbeLia.Dialog.Common
{
    /// <summary>
    /// This is used to upload a file by FTP.
    /// </summary>
    public class FTPFile : Base.BRALANORForm
    {
        #region Public Properties

        /// <summary>
        /// This is used to return an error code.
        /// </summary>
        public ErrorCode ProcessErrorCode
        {
            get;
            private set;
        } // ProcessErrorCode;

        #endregion

        #region Private Members

        /// <summary>
        /// Path passed to the constructor; when it is null or empty, the text box starts from the
        /// last backup file path instead.
        /// </summary>
        private string _uploadFileAndPath = "";
        /// <summary>
        /// When true, no message boxes are shown and failures are kept in ProcessErrorCode for the
        /// caller to read.
        /// </summary>
        private bool _runSilent;
        /// <summary>
        /// Created when the form is constructed, using values that FtpTools derives from the
        /// license; the constructor then applies the FTP administration settings to it.
        /// </summary>
        protected IxroZa ftpClient = new IxroZa("ftp://ftp.calledor.example", FtpTools.DefaultN(Settings.ApplicationGlobal.License), FtpTools.DefaultP(Settings.ApplicationGlobal.License), false);
        /// <summary>
        /// Replaced on every UploadFile call and read by the upload progress callback, so that
        /// callback depends on UploadFile having set it first.
        /// </summary>
        ProgressDialog progressDialog;

        private System.ComponentModel.IContainer components = null;
        private LanbeLia.Controls.Common.BTextBox textBoxFileToUpload;
        private LanbeLia.Controls.Common.BLabel label1;
        private LanbeLia.Controls.Common.BButton buttonBrowse;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;

        #endregion

        #region public methods
        /// <summary>
        /// This is the contructor
        /// </summary>
        public FTPFile(string remotePath, string uploadFileAndPath = "", bool runSilent = false)
        {
            this.InitializeComponent();

            // Starts as success, so a silent caller reads success unless a failure branch in
            // UploadFile overwrites it.
            this.ProcessErrorCode = new ErrorCode(true);
            this._runSilent = runSilent;
            this._uploadFileAndPath = uploadFileAndPath;
            if (string.IsNullOrEmpty(this._uploadFileAndPath))
            {
                this.textBoxFileToUpload.Text = Settings.ApplicationGlobal.UserApplicationSettings.LastBackupFilePath;
            }
            else
                this.textBoxFileToUpload.Text = uploadFileAndPath;

            ftpClient.UseWin32 = Settings.ApplicationGlobal.AdministrationSettings.UseWin32FTP;
            ftpClient.UsePassive = Settings.ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
            ftpClient.BypassProxy = Settings.ApplicationGlobal.AdministrationSettings.BypassProxyFTP;

            // Uploads go into a Files folder under the given path, e.g. "abc" becomes "abc/Files";
            // SendFile creates this folder if it is missing.
            ftpClient.RemotePath = remotePath + "/Files";

            this.okCancel1.EnableAutoSizing = true;
        }

        #endregion

        #region FTP
        /// <summary>
        /// This checks the file and runs the upload in a progress dialog.
        /// </summary>
        public void UploadFile()
        {
            // Checked on the UI thread before any worker starts, so a bad path only shows this
            // message and leaves the form open, even when running silent.
            if (!File.Exists(this.textBoxFileToUpload.Text))
            {
                UserInterface.BMessageBox.Show("File '" + this.textBoxFileToUpload.Text + "' not found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.progressDialog = new ProgressDialog("Uploading file to JALTARO Software...", "Uploading File", this.textBoxFileToUpload.Text);
            this.progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.progressDialog.BackgroundWorker.WorkerReportsProgress = true;
            this.progressDialog.DisplayCancelButton = false;
            // Execution continues past this call only after the dialog is dismissed, and then
            // Result and ErrorCode are inspected.
            this.progressDialog.ShowDialog();

            if (this.progressDialog.Result == CompletionResult.Cancelled)
            {
                // A DialogResult of None keeps a modal form open, so the user can retry or pick
                // another file.
                this.DialogResult = DialogResult.None;
                if (!_runSilent)
                {
                    UserInterface.BMessageBox.ShowInformation("File Upload Cancelled.");
                }
            }
            else if (this.progressDialog.Result == CompletionResult.Completed &&
                     this.progressDialog.ErrorCode.Success)
            {
                // Only a worker result that is an ErrorCode reporting failure counts as an error
                // here; a null or non-ErrorCode result falls through to the success branch.
                if (this.progressDialog.ProgressWorkerResult != null &&
                    this.progressDialog.ProgressWorkerResult is ErrorCode &&
                    !((ErrorCode)this.progressDialog.ProgressWorkerResult).Success)
                {
                    ErrorCode errorCode = this.progressDialog.ProgressWorkerResult as ErrorCode;
                    if (!errorCode.Success)
                    {
                        this.DialogResult = DialogResult.None;
                        if (!_runSilent)
                        {
                            Tools.MiscTools.DisplayError(errorCode, true, "Error Uploading File");
                        }
                        else
                        {
                            this.ProcessErrorCode = errorCode;
                        }
                    }

                }
                else
                {
                    // This branch runs when the worker result reports success, is null or is not an ErrorCode.
                    this.DialogResult = DialogResult.OK;
                    if (!_runSilent)
                    {
                        UserInterface.BMessageBox.ShowInformation("Successfully uploaded file.");
                    }
                    this.Close();
                }
            }
            else
            {
                // Any result other than Cancelled or a successful Completed ends up here; errors
                // are reported only when the dialog's own ErrorCode failed.
                this.DialogResult = DialogResult.None;
                if (!this.progressDialog.ErrorCode.Success)
                {
                    if (!_runSilent)
                    {
                        Tools.MiscTools.DisplayError(this.progressDialog.ErrorCode, true, "Error Uploading File");
                    }
                    else
                    {
                        this.ProcessErrorCode = this.progressDialog.ErrorCode;
                    }
                }
            }
        } // UploadFile();

        /// <summary>
        /// This is the main function for the BackgroundWorker thread.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the input arguments
            string fullFilePathAndName = DataTools.ToType<string>(e.Argument);

            // The returned ErrorCode becomes the worker result that UploadFile later reads from
            // ProgressWorkerResult.
            e.Result = this.SendFile(fullFilePathAndName);
        }

        #endregion

        #region UI Events

        /// <summary>
        /// This displays the file open dialog.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.FileName = "";
                ofd.Filter = "All Files (*.*)|*.*";
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The dialog's return value is ignored, so the text box changes only when FileOk
                // fires on a confirmed choice.
                ofd.FileOk += new CancelEventHandler(ofd_FileOk);

                ofd.ShowDialog();
            }
        } // buttonBrowse_Click();


        /// <summary>
        /// Thsi is raised when the File Open Dialog's OK button is clicked.
        /// </summary>
        private void ofd_FileOk(object sender, CancelEventArgs e)
        {
            this.textBoxFileToUpload.Text = ((OpenFileDialog)sender).FileName;
        } // ofd_FileOk();

        #endregion

        #region FTP Upload Handling
        void client_OnFileUploadDataSent(object sender, FtpEventArgs e)
        {
            // Computed in floating point before truncation, e.g. 512 of 2048 bytes gives 0.25 ×
            // 100 = 25.
            int percent = (int)(((double)e.BytesTransferred / (double)e.TotalFileLength) * 100);

            this.progressDialog.ProgressObject.SetProgress(percent, 100, "Uploading file to JALTARO Software...");

            // Setting e.Cancel on the event args is how a cancellation request reaches the running
            // transfer.
            if (this.progressDialog.ProgressObject.CancellationPending())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the actual file copy
        /// </summary>
        private ErrorCode SendFile(string fileNameToUpload)
        {
            FileInfo file = new FileInfo(fileNameToUpload);
            // This handler is added on each SendFile call and feeds the progress dialog.
            this.ftpClient.OnFileUploadDataSent += new IxroZa.FtpTransferDelegate(client_OnFileUploadDataSent);

            try
            {
                string localPath = fileNameToUpload;
                // Keeps only the text after the last backslash, e.g. "C:\Backups\data.bak" gives
                // "data.bak". With no backslash, LastIndexOf returns -1, so the whole path is
                // kept.
                string remoteFileName = localPath.Substring(localPath.LastIndexOf(@"\") + 1);

                // Each remote directory is checked first and created only if it is missing, so
                // repeated uploads reuse existing folders.
                if (!ftpClient.DirectoryExists("DotNet/" + Settings.ApplicationGlobal.ApplicationConstants.FtpRoot))
                {
                    ftpClient.CreateDirectory("DotNet/" + Settings.ApplicationGlobal.ApplicationConstants.FtpRoot);
                }

                if (!ftpClient.DirectoryExists(Settings.ApplicationGlobal.ApplicationConstants.RemoteFTPPath))
                {
                    ftpClient.CreateDirectory(Settings.ApplicationGlobal.ApplicationConstants.RemoteFTPPath);
                }

                if (!ftpClient.DirectoryExists(this.ftpClient.RemotePath))
                {
                    this.ftpClient.CreateDirectory(this.ftpClient.RemotePath);
                }

                this.ftpClient.UploadFile(localPath, remoteFileName);

                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                // Any exception from the checks or the upload becomes a failed ErrorCode, so the
                // worker itself never throws to the progress dialog.
                return (new ErrorCode(false, "Error Uploading file.", ExceptionTools.GetExceptionDetailsString(ex, Settings.ApplicationGlobal.License)));
            }
        }        
        #endregion

        #region OkCancel, Form Closing

        /// <summary>
        /// Closes without uploading; ProcessErrorCode keeps its current value.
        /// </summary>
        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The form closes only when UploadFile reaches its success branch.
        /// </summary>
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            UploadFile();
        }
        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only the base disposal runs
            // unless it is set elsewhere.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the label, text box and Browse button in one three-column row, where the middle
        /// column takes the remaining width, and puts the OK/Cancel buttons below a bevel line.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxFileToUpload = new LanbeLia.Controls.Common.BTextBox();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.buttonBrowse = new LanbeLia.Controls.Common.BButton();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxFileToUpload
            // 
            this.textBoxFileToUpload.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxFileToUpload.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxFileToUpload.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFileToUpload.ForeColor = System.Drawing.Color.Maroon;
            this.textBoxFileToUpload.Location = new System.Drawing.Point(84, 4);
            this.textBoxFileToUpload.Name = "textBoxFileToUpload";
            this.textBoxFileToUpload.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxFileToUpload.Size = new System.Drawing.Size(454, 20);
            this.textBoxFileToUpload.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "File to upload:";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowse.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBrowse.ForeColor = System.Drawing.Color.Black;
            this.buttonBrowse.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBrowse.Location = new System.Drawing.Point(544, 3);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.ReadOnly = false;
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(456, 54);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 6;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(16, 48);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(618, 2);
            this.bevelLine1.TabIndex = 7;
            this.bevelLine1.TabStop = false;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 3;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.textBoxFileToUpload, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.buttonBrowse, 2, 0);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(622, 29);
            this.bTableLayoutPanel1.TabIndex = 8;
            // 
            // FTPFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(644, 86);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "FTPFile";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FTP File to JALTARO Software";
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
