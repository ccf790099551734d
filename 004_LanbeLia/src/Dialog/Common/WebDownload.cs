/*
 * Downloads one file to a local path while showing the byte counts and a progress bar, then closes
 * itself; callers read cancelled and UserCancelled afterwards. The constructor picks the source
 * URL and a mode flag from its arguments, and OnLoad starts the transfer. Download chooses the
 * transport from the administration settings: the Win32 InternetAccess client, a BITS job or
 * WebClient. Each transport reports progress and completion to handlers that update the same
 * controls and close the form, and failures show a message chosen by the mode flag and set
 * cancelled.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using static MelveTor.Tools.FTPClient32;
using MelveTor.Tools;
using SharpBits.Base;

namespace LanbeLia.Dialog.Common
{
    public class WebDownload : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region Class Variables

        private WebClient wc;
        /// <summary>
        /// cancelled marks any end other than success; UserCancelled is set only by the Cancel
        /// button.
        /// </summary>
        public Boolean cancelled;
        public Boolean UserCancelled;
        private InternetAccess internet;
        BitsManager manager;
        BitsJob job;
        bool programManualDownload = false;
        bool examplesDatabaseDownload = false;
        bool miscProgramFile = false;
        private string localPath = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private BTextBox totalBytesTextBox;
        private BTextBox bytesDownloadedTextBox;
        private BLabel bytesDownloadedLbl;
        private BLabel downloadProgressLbl;
        private ProgressBar progressBar;
        private BLabel totalBytesLbl;
        private OkCancel okCancel1;
        private PictureBox pictureBox1;

        #endregion

        #region Constructors

        public WebDownload(string webFilename, string localFilename, string webPath = "http://updates.example/Support/updates/dotnet/", bool miscFile = false)
            : base(true)
        {
            this.InitializeComponent();

            // The first matching case wins. Misc files, and local names containing "Help" or
            // ".bak", take webFilename as the full URL; any other name is appended to webPath.
            // Example: ("setup.exe", "setup.exe") downloads webPath + "setup.exe".
            if (!String.IsNullOrEmpty(localFilename) & miscFile)
            {
                miscProgramFile = true;
                this.WebPath = webFilename;
            }
            else if (!String.IsNullOrEmpty(localFilename) && localFilename.Contains("Help"))
            {
                programManualDownload = true;
                this.WebPath = webFilename;
                // The manual arrives as a zip, so ".zip" is added to the local name; Download
                // later removes the folder named without it.
                localFilename += ".zip";
            }
            else if (!String.IsNullOrEmpty(localFilename) && localFilename.Contains(".bak"))
            {
                this.WebPath = webFilename;
                examplesDatabaseDownload = true;
            }
            else
                this.WebPath = webPath + webFilename;
            this.localPath = localFilename;

            // A failure to create the BITS manager is swallowed and leaves manager null.
            try
            {
                manager = new BitsManager();
            }
            catch
            { }

            wc = new WebClient();
            // The logged-on user's credentials are sent to servers that ask for them.
            wc.UseDefaultCredentials = true;
            // WebClient raises these events on the context that started the download, which is the
            // UI thread in OnLoad, so these handlers touch controls without Invoke.
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(this.wc_DownloadFileCompleted);
        }

        #endregion

        #region Properties

        public string WebPath { get; set; }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Showing the form is what begins the download.
            this.Download(this.WebPath, this.localPath);
        }

        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            cancelled = true;
            UserCancelled = true;
            // Cancel goes to whichever transport is active: InternetAccess, or else a BITS job,
            // whose branch also closes the form, or else WebClient, whose completion handler then
            // closes it.
            if (internet != null)
                internet.CancelHTTPDownload();
            else if (job != null)
            {
                try { job.Cancel(); }
                catch { }
                Close();
            }
            else
                wc.CancelAsync();
        }

        private void Download(string filename, string saveFilename)
        {
            bytesDownloadedTextBox.Text = "";
            totalBytesTextBox.Text = "";
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            try
            {
                // Old output is removed first: for the manual, the unpacked folder if it exists,
                // otherwise the zip; for anything else, the target file. Errors here are ignored
                // so that a missing file does not stop the download.
                if (programManualDownload)
                {
                    if (System.IO.Directory.Exists(saveFilename.Replace(".zip", "")))
                        System.IO.Directory.Delete(saveFilename.Replace(".zip", ""), true);
                    else if (System.IO.File.Exists(saveFilename))
                        FileTools.DeleteFileAndRemoveReadOnly(saveFilename);
                }
                else
                    FileTools.DeleteFileAndRemoveReadOnly(saveFilename);
            }
            catch (Exception)
            {

            }

            try
            {
                // Win32 HTTP takes precedence over BITS when both settings are on; without a
                // settings object WebClient is used.
                if (Settings.ApplicationGlobal.AdministrationSettings != null && Settings.ApplicationGlobal.AdministrationSettings.UseWin32FTP)
                {
                    internet = new InternetAccess();
                    internet.DownloadProgressChanged += new InternetAccess.Win32DownloadProgressChangedEventHandler(internet_DownloadProgressChanged);
                    // The InternetAccess completion shares wc_DownloadFileCompleted, which
                    // disposes the client.
                    internet.DownloadFileCompleted += new AsyncCompletedEventHandler(this.wc_DownloadFileCompleted);
                    internet.DownloadFileViaHTTP(filename, saveFilename);
                }
                else if (Settings.ApplicationGlobal.AdministrationSettings != null && Settings.ApplicationGlobal.AdministrationSettings.UseBITSDownload)
                {
                    DownloadWithBits(filename, saveFilename);
                }
                else
                {
                    wc.DownloadFileAsync(new Uri(filename), saveFilename);
                }
            }
            catch (Exception x)
            {
                // Only exceptions thrown while starting the transfer reach here; later failures
                // arrive through the completion and error handlers.
                if (miscProgramFile)
                    LanbeLia.UserInterface.BMessageBox.Show("Could not download file:\n" + x.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                else if (programManualDownload)
                    LanbeLia.UserInterface.BMessageBox.Show("Could not download the latest program manual:\n" + x.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                else if (examplesDatabaseDownload)
                    LanbeLia.UserInterface.BMessageBox.Show("Could not download the examples database backup:\n" + x.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                else
                    LanbeLia.UserInterface.BMessageBox.Show("Could not download update:\n" + x.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                cancelled = true;
                Close();
            }
        }

        private void DownloadWithBits(string filename, string saveFilename)
        {
            job = manager.CreateJob("DownloadJob", JobType.Download);
            job.MinimumRetryDelay = 10000;
            // Only transfer, modification and error notifications are requested, one for each
            // handler attached below.
            job.NotificationFlags = NotificationFlags.JobTransferred | NotificationFlags.JobModification | NotificationFlags.JobError;

            job.OnJobError += new EventHandler<JobErrorNotificationEventArgs>(job_OnJobError);
            job.OnJobTransferred += new EventHandler<JobNotificationEventArgs>(job_OnJobTransferred);
            job.OnJobModified += new EventHandler<JobNotificationEventArgs>(job_OnJobModified);

            try
            {
                job.AddFile(filename, saveFilename);
                job.Resume();
            }
            catch
            {
                // If adding the file or resuming the job fails, the job is cancelled and the form
                // closes as a failed download.
                LanbeLia.UserInterface.BMessageBox.ShowError("Error initializing Bits Download");
                try { job.Cancel(); }
                catch { }
                cancelled = true;
                Close();
            }
        }

        private void job_OnJobModified(object sender, JobNotificationEventArgs e)
        {
            // The update is marshalled to the UI thread with Invoke; when the event is raised on
            // the UI thread itself, this handler changes nothing.
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() =>
                {
                    bytesDownloadedTextBox.Text = job.Progress.BytesTransferred.ToString("#,##0");
                    // With an unknown total, the bar is hidden and the total marked unknown.
                    // Convert.ToInt32 requires the byte counts to fit in an int.
                    if (job.Progress.BytesTotal > 0)
                    {
                        progressBar.Minimum = 0;
                        progressBar.Maximum = Convert.ToInt32(job.Progress.BytesTotal);
                        progressBar.Value = Convert.ToInt32(job.Progress.BytesTransferred);
                        totalBytesTextBox.Text = job.Progress.BytesTotal.ToString("#,##0");
                    }
                    else
                    {
                        progressBar.Visible = false;
                        totalBytesTextBox.Text = "Total File Size Not Known";
                    }
                }));
        }

        private void job_OnJobTransferred(object sender, JobNotificationEventArgs e)
        {
            // Complete hands the finished BITS file over to its local name; any error from it is
            // ignored.
            try { job.Complete(); }
            catch { }
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() =>
                {
                    this.Close();
                }));
        }

        private void job_OnJobError(object sender, JobErrorNotificationEventArgs e)
        {
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() =>
                {
                    cancelled = true;
                    // The job's error is shown in its string form, and cancelled marks the
                    // download as failed.
                    LanbeLia.UserInterface.BMessageBox.ShowError("Error During Bits Download: " + e.Error);
                    this.Close();
                }));
        }

        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The client is disposed and cleared after each completion, so a later Cancel falls
            // through to the other transports.
            if (internet != null)
            {
                internet.Dispose();
                internet = null;
            }

            if (e.Cancelled)
                Close();

            // A cancelled or failed download deletes the partial local file, which for the manual
            // is the zip.
            if (e.Cancelled || e.Error != null)
            {
                try { FileTools.DeleteFileAndRemoveReadOnly(this.localPath); }
                catch (Exception) { }
            }

            if (e.Error != null)
            {
                cancelled = true;
                if (miscProgramFile)
                    LanbeLia.UserInterface.BMessageBoxWithDetails.ShowError("Downloading the file has failed.", e.Error);
                else if (programManualDownload)
                    LanbeLia.UserInterface.BMessageBoxWithDetails.ShowError("Downloading the program manual has failed.", e.Error);
                else if (examplesDatabaseDownload)
                    LanbeLia.UserInterface.BMessageBoxWithDetails.ShowError("Downloading the examples database backup has failed.", e.Error);
                else
                    LanbeLia.UserInterface.BMessageBoxWithDetails.ShowError("Downloading the update file has failed.", e.Error);
            }
            // When the size was unknown, the hidden bar comes back full (1 of 1) and the total
            // shows the bytes received.
            if (!progressBar.Visible)
            {
                progressBar.Visible = true;
                progressBar.Minimum = 0;
                progressBar.Value = progressBar.Maximum = 1;
                totalBytesTextBox.Text = bytesDownloadedTextBox.Text;
            }
            Close();
        }

        private void internet_DownloadProgressChanged(object sender, InternetAccess.Win32DownloadProgressChangedEventArgs e)
        {
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() =>
                {
                    bytesDownloadedTextBox.Text = e.BytesReceived.ToString("#,##0");
                    // -1 means the total size is not known, so the bar is hidden and the total
                    // marked unknown.
                    if (e.TotalBytesToReceive != -1)
                    {
                        progressBar.Minimum = 0;
                        progressBar.Maximum = Convert.ToInt32(e.TotalBytesToReceive);
                        progressBar.Value = Convert.ToInt32(e.BytesReceived);
                        totalBytesTextBox.Text = e.TotalBytesToReceive.ToString("#,##0");
                    }
                    else
                    {
                        progressBar.Visible = false;
                        totalBytesTextBox.Text = "Total File Size Not Known";
                    }
                }));
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The counts are shown with grouping: 1234567 received of 2000000 shows "1,234,567"
            // and sets Maximum 2000000 and Value 1234567.
            bytesDownloadedTextBox.Text = e.BytesReceived.ToString("#,##0");
            if (e.TotalBytesToReceive != -1)
            {
                progressBar.Minimum = 0;
                progressBar.Maximum = Convert.ToInt32(e.TotalBytesToReceive);
                progressBar.Value = Convert.ToInt32(e.BytesReceived);
                totalBytesTextBox.Text = e.TotalBytesToReceive.ToString("#,##0");
            }
            else
            {
                progressBar.Visible = false;
                totalBytesTextBox.Text = "Total File Size Not Known";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// With the control box off and CloseOnEscapeKey false, the Cancel button is the only way
        /// for the user to end the download early.
        /// </summary>
        private void InitializeComponent()
        {
            this.totalBytesTextBox = new BTextBox();
            this.bytesDownloadedTextBox = new BTextBox();
            this.bytesDownloadedLbl = new BLabel();
            this.downloadProgressLbl = new BLabel();
            this.progressBar = new ProgressBar();
            this.totalBytesLbl = new BLabel();
            this.okCancel1 = new OkCancel();
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // totalBytesTextBox
            // 
            this.totalBytesTextBox.Location = new System.Drawing.Point(125, 108);
            this.totalBytesTextBox.Name = "totalBytesTextBox";
            this.totalBytesTextBox.ReadOnly = true;
            this.totalBytesTextBox.Size = new System.Drawing.Size(168, 21);
            this.totalBytesTextBox.TabIndex = 18;
            this.totalBytesTextBox.TabStop = false;
            this.totalBytesTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // bytesDownloadedTextBox
            // 
            this.bytesDownloadedTextBox.Location = new System.Drawing.Point(125, 76);
            this.bytesDownloadedTextBox.Name = "bytesDownloadedTextBox";
            this.bytesDownloadedTextBox.ReadOnly = true;
            this.bytesDownloadedTextBox.Size = new System.Drawing.Size(168, 21);
            this.bytesDownloadedTextBox.TabIndex = 17;
            this.bytesDownloadedTextBox.TabStop = false;
            this.bytesDownloadedTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // bytesDownloadedLbl
            // 
            this.bytesDownloadedLbl.Location = new System.Drawing.Point(21, 80);
            this.bytesDownloadedLbl.Name = "bytesDownloadedLbl";
            this.bytesDownloadedLbl.Size = new System.Drawing.Size(100, 23);
            this.bytesDownloadedLbl.TabIndex = 16;
            this.bytesDownloadedLbl.Text = "Bytes Downloaded";
            // 
            // downloadProgressLbl
            // 
            this.downloadProgressLbl.Location = new System.Drawing.Point(21, 140);
            this.downloadProgressLbl.Name = "downloadProgressLbl";
            this.downloadProgressLbl.Size = new System.Drawing.Size(104, 23);
            this.downloadProgressLbl.TabIndex = 14;
            this.downloadProgressLbl.Text = "Download Progress";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(125, 140);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(276, 23);
            this.progressBar.TabIndex = 13;
            // 
            // totalBytesLbl
            // 
            this.totalBytesLbl.Location = new System.Drawing.Point(21, 112);
            this.totalBytesLbl.Name = "totalBytesLbl";
            this.totalBytesLbl.Size = new System.Drawing.Size(100, 23);
            this.totalBytesLbl.TabIndex = 15;
            this.totalBytesLbl.Text = "Total Bytes";
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.SystemColors.Control;
            this.okCancel1.ButtonColor = System.Drawing.SystemColors.Control;
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(225, 198);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkEnabled = false;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = false;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 19;
            this.okCancel1.CancelClicked += new EventHandler(this.okCancel1_CancelClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(Resource.download_FTP_00));
            this.pictureBox1.Location = new System.Drawing.Point(73, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(276, 66);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // WebDownload
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(423, 240);
            this.CloseOnEscapeKey = false;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.totalBytesTextBox);
            this.Controls.Add(this.bytesDownloadedTextBox);
            this.Controls.Add(this.bytesDownloadedLbl);
            this.Controls.Add(this.downloadProgressLbl);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.totalBytesLbl);
            this.DataEntryMode = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "WebDownload";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Download Progress";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
