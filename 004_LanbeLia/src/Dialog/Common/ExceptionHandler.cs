/*
 * Shows a dialog for an exception and lets the user send an error report. On load it picks a
 * random ID and writes a text report to an Errors folder under the all-users data path. The report
 * covers the application, OS, signed-in and Active Directory user, database, license and the
 * exception chain. The View Error link or an arrow-key sequence opens that file; No closes the
 * dialog; Yes adds any typed details and uploads the file, and sometimes a screenshot, over FTP.
 * The errorID field ties the methods together: CreateErrorFile, SendErrorFile and
 * DisplayErrorTextFile each rebuild the same file path from it, so OnLoad has to run before the
 * others.
 */
namespace LanbeLia.Dialog.Common
{
    #region USING DIRECTIVES
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using LanbeLia.Controls;
    using LanbeLia.Controls.Common;
    using LanbeLia.Dialog.Base;
    using LanbeLia.Settings;
    using LanbeLia.Tools;
    using LanbeLia.UserInterface;

    using CalleDor.UserInterface;

    using MelveTor;
    using MelveTor.Properties;
    using MelveTor.Tools;
    using MelveTor.Tools.ActiveDirectory;
    #endregion

    public partial class ExceptionHandler : BRALANORForm
    {
        #region FIELDS
        /// <summary>
        /// The exception.
        /// </summary>
        private Exception exception;
        /// <summary>
        /// The error id.
        /// </summary>
        private int errorID = 0;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionHandler"/> class.
        /// </summary>
        /// <param name="exception">
        /// The exception.
        /// </param>
        public ExceptionHandler(Exception exception) : base(true)
        {
            this.InitializeComponent();
            this.linkViewError.Visible = true;
            // CreateErrorFile reads the stored exception later, during OnLoad, not here.
            this.exception = exception;
        }
        #endregion

        #region METHODS
        #region OVERRIDES
        /// <summary>
        /// The on paint.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // panelIcon is hidden in the designer and only marks a spot, so the 32x32 system error
            // icon is painted at its location each time the form paints.
            e.Graphics.DrawIcon(SystemIcons.Error, new Rectangle(this.panelIcon.Location, new Size(32, 32)));
        }

        /// <summary>
        /// The on load.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnLoad(System.EventArgs e)
        {
            // The upload animation starts out hidden, and the form shrinks by its height (71
            // pixels in the designer). The Yes handler adds that height back.
            this.pictureAnimation.Visible = false;
            this.Height -= pictureAnimation.Height;
            base.OnLoad(e);

            System.Random randGen = new Random();
            // Next(9999) returns 0 to 9998, so an ID of 42 gives the file name "42_error.txt".
            // File.CreateText overwrites an existing file, so a repeated ID replaces the older
            // report.
            errorID = randGen.Next(9999);

            CreateErrorFile();

            // Entering these eight arrow keys in order raises KeySequenceSatisfied, which opens
            // the report the same way the View Error link does.
            Keys[] keys = { Keys.Up, Keys.Up, Keys.Down, Keys.Down, Keys.Left, Keys.Right, Keys.Left, Keys.Right };
            KeySequenceHandler sequence = new KeySequenceHandler(this, keys);
            sequence.KeySequenceSatisfied += new EventHandler(keySeq_KeySequenceSatisfied);
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// The key seq_ key sequence satisfied.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void keySeq_KeySequenceSatisfied(object sender, EventArgs e)
        {
            this.DisplayErrorTextFile();
        }
        /// <summary>
        /// The yes no cancel 1_ no clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void yesNoCancel1_NoClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The yes no cancel 1_ yes clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void yesNoCancel1_YesClicked(object sender, EventArgs e)
        {
            // Showing the animation and restoring the height, then calling DoEvents, lets the form
            // repaint before SendErrorFile blocks the UI thread.
            this.pictureAnimation.Visible = true;
            this.Height += pictureAnimation.Height;
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
            this.SendErrorFile();
            this.Cursor = Cursors.Default;
            this.Close();
        }

        /// <summary>
        /// The client_ on file upload data sent.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void client_OnFileUploadDataSent(object sender, MelveTor.Tools.FtpEventArgs e)
        {
            // Runs as upload data is sent and pumps window messages, so the dialog can repaint
            // during a long transfer.
            Application.DoEvents();
        }

        /// <summary>
        /// The link view error_ link clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void linkViewError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DisplayErrorTextFile();
        }
        #endregion

        #region FUNCTIONS
        /// <summary>
        /// The create error file.
        /// </summary>
        private void CreateErrorFile()
        {
            string dataPath = Path.Combine(MiscTools.GetAllUsersDataPath(), "Errors");
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }

            // This name must match the path that SendErrorFile and DisplayErrorTextFile build from
            // errorID, or they will not find the report.
            TextWriter errorFile = File.CreateText(dataPath + "\\" + errorID.ToString() + "_error.txt");

            try
            {
                errorFile.WriteLine(ApplicationGlobal.ApplicationConstants.ApplicationName);

                errorFile.WriteLine("App Version: " + MiscTools.GetApplicationVersionDateString() + "    (" +
                    System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString() + ")");

                errorFile.WriteLine("OS Version: {0}", Environment.OSVersion.VersionString);

                if (ApplicationGlobal.User != null)
                {
                    errorFile.WriteLine("User Name: " + ApplicationGlobal.User.Username);
                    errorFile.WriteLine("User Email: " + ApplicationGlobal.User.Email);
                    errorFile.WriteLine("User Full Name: " + ApplicationGlobal.User.FullName);
                }
                else
                {
                    errorFile.WriteLine("User is NULL.");
                }

                // A failed Active Directory lookup is written into the report as a line, so the
                // remaining sections are still written.
                try
                {
                    UserInfo userInfo = UserInfo.GetCurrentUser();
                    if (userInfo.HasActiveDirectoryEntry)
                    {
                        errorFile.WriteLine("AD User: " + userInfo.Name);
                        errorFile.WriteLine("AD Email: " + userInfo.Mail);
                    }
                    else
                    {
                        errorFile.WriteLine("No active directory user entry.");
                    }
                }
                catch (Exception getADEx)
                {
                    errorFile.WriteLine("An exception occurred getting AD User info: " + getADEx.Message);
                }

                if (ApplicationGlobal.ApplicationDatabaseSettings != null)
                {
                    if (ApplicationGlobal.ApplicationDatabaseSettings.DbInfo != null)
                    {
                        errorFile.WriteLine("Database Server: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName);
                        errorFile.WriteLine("Database: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName);
                    }
                    else
                    {
                        errorFile.WriteLine("ApplicationGlobal.ApplicationDatabaseSettings.DbInfo is NULL.");
                    }
                }
                else
                {
                    errorFile.WriteLine("ApplicationGlobal.ApplicationDatabaseSettings is NULL.");
                }

                // The date is written in month/day/year form, for example 03/07/2024.
                errorFile.WriteLine("Current Date: " + DateTime.Now.ToString("MM/dd/yyyy"));

                if (ApplicationGlobal.License != null)
                {
                    errorFile.WriteLine(StringTools.GetString(ApplicationGlobal.License.County) + " County");
                    if (ApplicationGlobal.License.UnitType == UnitType.Other)
                    {
                        errorFile.WriteLine(StringTools.GetString(ApplicationGlobal.License.OtherName));
                    }
                    else
                    {
                        errorFile.WriteLine(StringTools.GetString(ApplicationGlobal.License.Unit) + " " +
                            StringTools.GetString(ApplicationGlobal.License.UnitType));
                    }
                }
                else
                {
                    errorFile.WriteLine("ApplicationGlobal.License is NULL.");
                }

                // A blank line separates the environment section from the exception details.
                errorFile.WriteLine(string.Empty);

                if (this.exception != null)
                {
                    errorFile.WriteLine(this.exception.Message);
                    errorFile.WriteLine(this.exception.StackTrace);
                }
                else
                {
                    errorFile.Write("exception is NULL.");
                }

                // Follows the InnerException chain to its end and writes each level's message and
                // stack trace. An exception with two nested causes adds four lines.
                Exception tempEx = this.exception;
                while (tempEx.InnerException != null)
                {
                    tempEx = tempEx.InnerException;
                    errorFile.WriteLine("InnerException Message: " + tempEx.Message);
                    errorFile.WriteLine("InnerException Stack: " + tempEx.StackTrace);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // An error while writing stops the remaining lines, but the writer is still closed
                // here, so whatever was written stays in the file.
                errorFile.Close();
            }
        }

        /// <summary>
        /// The send error file.
        /// </summary>
        private void SendErrorFile()
        {
            string tempFileName = string.Empty;
            string dataPath = Path.Combine(MiscTools.GetAllUsersDataPath(), "Errors");
            // Rebuilds the report path from errorID, as CreateErrorFile did.
            dataPath = Path.Combine(dataPath, errorID.ToString() + "_error.txt");

            // Details are added only when the user typed something. Typing "clicked Save" puts
            // "User-entered details:", then "clicked Save" and a blank line, ahead of the original
            // report text.
            if (this.tbDetails.Text != string.Empty)
            {
                string errorText = File.ReadAllText(dataPath);
                errorText = "User-entered details:\r\n" + tbDetails.Text + "\r\n\r\n" + errorText;
                File.WriteAllText(dataPath, errorText);
            }

            // Keeps only the part after the last backslash, so "...\Errors\42_error.txt" is
            // uploaded as "42_error.txt".
            string remoteFilename = dataPath.Substring(dataPath.LastIndexOf("\\") + 1);
            string remotePath = ApplicationGlobal.ApplicationConstants.RemoteFTPPath + "/Errors";

            var client = new IxroZa(@"ftp://ftp.contoso-labs.example",
                FtpTools.DefaultN(ApplicationGlobal.License),
                FtpTools.DefaultP(ApplicationGlobal.License), false);

            // Win32, passive mode and proxy bypass come from the administration settings, so the
            // transfer can be adjusted to each site's network without code changes.
            client.UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP;
            client.UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
            client.BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;

            client.RemotePath = remotePath;

            FileInfo errFileInfo = new FileInfo(dataPath);

            client.OnFileUploadDataSent += new IxroZa.FtpTransferDelegate(this.client_OnFileUploadDataSent);
            try
            {
                // The three remote folders are checked and created in this order, ending with the
                // Errors folder under RemoteFTPPath that receives the upload.
                if (!client.DirectoryExists("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot))
                {
                    client.CreateDirectory("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot);
                }

                if (!client.DirectoryExists(ApplicationGlobal.ApplicationConstants.RemoteFTPPath))
                {
                    client.CreateDirectory(ApplicationGlobal.ApplicationConstants.RemoteFTPPath);
                }

                if (!client.DirectoryExists(remotePath))
                {
                    client.CreateDirectory(remotePath);
                }

                client.UploadFile(dataPath, remoteFilename);

                // No screenshot is sent when the constant says to skip it, or for the TaxSuite,
                // EZPortal and TaxDataImport application types. A failed screenshot is ignored, so
                // the report still counts as sent.
                if (!ApplicationGlobal.ApplicationConstants.SkipScreenshotDuringProgramException)
                {
                    try
                    {
                        if (ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.TaxSuite
                            && ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.EZPortal
                            && ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.TaxDataImport)
                        {
                            SendScreenShot(client, remoteFilename, ref tempFileName);
                        }
                    }
                    catch (Exception) {  } // dont error out if screenshot fails
                }
            }
            catch
            {
                // Any failure while creating folders or uploading the report ends up here. The
                // method returns early, so temp-file cleanup and the success message are skipped.
                this.TopMost = false;
                BMessageBox.Show("Failed sending Error Report.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            try
            {
                // tempFileName stays empty unless SendScreenShot created a temp file, and in that
                // case there is nothing to delete.
                if (!String.IsNullOrEmpty(tempFileName))
                {
                    File.Delete(tempFileName);
                }
            }
            catch
            {
                try
                {
                    // If the first delete throws, the method waits one second and tries once more;
                    // a second failure is ignored.
                    System.Threading.Thread.Sleep(1000); // wait a bit just to ensure the file is ready to be deleted by the app
                    if (!String.IsNullOrEmpty(tempFileName))
                    {
                        File.Delete(tempFileName);
                    }
                }
                catch (Exception) { }
            }

            // The dialog is TopMost from the designer, so this is turned off first to keep the
            // message box from opening behind it.
            this.TopMost = false;

            // The success message shows the same errorID that names the uploaded file, so the user
            // can quote it.
            BMessageBox.Show("Error report sent successfully." +
                "\n\nPlease note the following ID for communicating with Contoso Labs." +
                "\nError Report ID: " + errorID.ToString(), "Information", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Uploads the shared screenshot as a PNG next to the report. tempFileName is passed by ref
        /// and set before the upload, so the caller can delete the temp file even when the upload
        /// throws.
        /// </summary>
        private void SendScreenShot(IxroZa ftpClient, string remoteFilename, ref string tempFileName)
        {
            // With no screenshot, tempFileName keeps its empty value, and the caller skips the
            // delete.
            if (ProgramExceptionTools.Screenshot == null)
                return;

            tempFileName = Path.GetTempFileName();

            try
            {
                ProgramExceptionTools.Screenshot.Save(tempFileName, System.Drawing.Imaging.ImageFormat.Png);
                // Uses the report's name with a png extension, so "42_error.txt" gives
                // "42_error.png".
                string screenshotRemoteFilename = Path.ChangeExtension(remoteFilename, "png");
                ftpClient.UploadFile(tempFileName, screenshotRemoteFilename);
            }
            finally
            {
                // The screenshot is disposed and cleared whether the upload succeeds or not, so it
                // can be sent only once.
                ProgramExceptionTools.Screenshot.Dispose();
                ProgramExceptionTools.Screenshot = null;
            }
        }

        /// <summary>
        /// The display error text file.
        /// </summary>
        private void DisplayErrorTextFile()
        {
            // Builds the same report path that CreateErrorFile wrote, here joined with literal
            // backslashes.
            string path = MiscTools.GetAllUsersDataPath() + "\\Errors\\" + errorID.ToString() + "_error.txt";
            try
            {
                // Opens the text file in the application associated with its type. If that start
                // throws, the file is opened in Notepad instead.
                System.Diagnostics.Process.Start(path);
            }
            catch
            {
                System.Diagnostics.Process.Start("notepad.exe", path);
            }
        }
        #endregion
        #endregion
    }
}
