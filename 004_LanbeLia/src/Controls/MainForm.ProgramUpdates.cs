/*
 * Runs the main form's program-update workflow and reacts to messages broadcast to the running
 * program. At login, CheckIfApplicationNeedsUpdating compares the running entry assembly's version
 * with the setup file on the network and, if the setup is newer, offers RunUpdate, which starts
 * that setup (under admin credentials when the user qualifies) and quits the program.
 * DoAutoDownload and DoManualDownload fetch or pick a setup file, publish it to the network
 * through CopyLocalSetupToNetwork or PerformUpdateFileCopy, and then call RunUpdate. A retry
 * worker and a cancel flag let the version read wait for a setup file that is still being written.
 * Broadcast messages show a toast and may apply another user's colors, while a countdown timer
 * drives a remote shutdown.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Security;
using Microsoft.Win32;

using global::LanbeLia.Settings;
using global::LanbeLia.UserInterface;
using global::MelveTor.Settings;
using global::MelveTor.Tools;
using global::MelveTor.Security.User;
using LanbeLia.Tools;
using MelveTor.Security;
using MelveTor;
using LanbeLia.Net;

using BtLib;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using MelveTor.Threading;
using MelveTor.Licensing;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Timers;
using System.Diagnostics;
using LanbeLia.Dialog.Common;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        // *****************************************************************************
        // *****************************************************************************
        #region Method: ProgramMultiCaster_BroadcastedMessageReceived

        private void ProgramMultiCaster_BroadcastedMessageReceived(BroadcastedMessage message)
        {
            // Startup decides first: when OnProcessToastMessage returns false the message is
            // dropped with no toast, no sound and no state change.
            if (!Startup.OnProcessToastMessage(message))
            {
                return;
            }

            // Only the close box reacts to clicks, and the toast stays up and reappears while the
            // mouse is over it, so the user can read it before it goes away.
            toastMessageWindow.CloseClickable = true;
            toastMessageWindow.TitleClickable = false;
            toastMessageWindow.ContentClickable = false;
            toastMessageWindow.EnableSelectionRectangle = false;
            toastMessageWindow.KeepVisibleOnMousOver = true;
            toastMessageWindow.ReShowOnMouseOver = true;
            // The date is forced to month/day/year order, while the time uses the current
            // culture's short time pattern.
            toastMessageWindow.Show(message.Title, message.Message, message.FromUserName, message.FromDisplayName,
                message.ReceivedDateTime.ToString("MM/dd/yyyy"), message.ReceivedDateTime.ToShortTimeString(), 500,
                6000, 500);

            // The chime is looked up under the Windows folder taken from the SystemRoot
            // environment variable; the same combined path is built twice, once for the check and
            // once for the player.
            string winDir = Environment.GetEnvironmentVariable("SystemRoot");
            if (File.Exists(System.IO.Path.Combine(winDir, @"Media\Chimes.wav")))
            {
                var player = new System.Media.SoundPlayer(System.IO.Path.Combine(winDir, @"Media\Chimes.wav"));

                // Play is asynchronous, so the handler carries on while the sound plays.
                player.Play();
            }
            else
            {
                // With no chime file, two beeps are sounded, and the 500 ms sleep between them
                // blocks whichever thread raised the event.
                Microsoft.VisualBasic.Interaction.Beep();
                Thread.Sleep(500);
                Microsoft.VisualBasic.Interaction.Beep();
            }

            // A color push copies another user's stored color scheme onto the current user; such
            // messages are never added to the program message list.
            if (message.ColorPush)
            {
                // The filter is a plain where-clause text, so a UserIdToCopy of 42 produces
                // "id=42" against the Users table through the admin connection.
                var statement = "id=" + message.UserIdToCopy.ToString();

                var otherUserConfig =
                    DataTools.ToType<string>(DataTools.GetDataField(
                        ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, "Users", "applicationColors",
                        statement));
                // A user with no stored colors yields null or an empty string, and the push is
                // then ignored silently.
                if (string.IsNullOrEmpty(otherUserConfig))
                {
                    return;
                }

                // The stored value is XML for a Hashtable; any failure to parse or apply it is
                // swallowed, leaving the current colors as they were.
                try
                {
                    Hashtable colors = DataTools.ConvertFromXMLStringToObject<Hashtable>(otherUserConfig);
                    ApplicationGlobal.User.SetColorHash(colors);
                    ApplicationGlobal.MainForm.RefreshColors();
                }
                catch
                {
                }
            }
            else
            {
                // Plain messages are kept only when the sender asked for it, and keeping one makes
                // the messages toolbar button and its separator visible so the user can reopen
                // them.
                if (message.AddToProgramMessages)
                {
                    ApplicationGlobal.ProgramMessages.Add(message);
                    SetVisibleTaskNotifierButton(true);
                }
            }
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: ShutDownFromRemoteRequest

        private void ShutDownFromRemoteRequest()
        {
            // Shutdown from a remote request goes through the normal quit path with false, the
            // same call the update paths use before a setup runs.
            QuitProgram(false);
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: SetVisibleTaskNotifierButton

        private void SetVisibleTaskNotifierButton(bool visible)
        {
            // The button and its separator are toggled together so the toolbar never shows a lone
            // separator.
            tsbMessages.Visible = visible;
            tsbMessageSeparator.Visible = visible;
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: remoteShutdownTimer_Elapsed

        private delegate void RemoteShutdownMainEvent();

        /// <summary>
        /// Each Elapsed event is counted as one second off remoteShutdownTimerTimeLeft, which is
        /// held in milliseconds and must be set before the timer starts.
        /// </summary>
        private void remoteShutdownTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Once the remaining time reaches zero or below, the timer is stopped first so no
            // further ticks arrive while the shutdown is queued.
            remoteShutdownTimerTimeLeft -= 1000;
            if (remoteShutdownTimerTimeLeft <= 0)
            {
                (sender as System.Timers.Timer).Stop();
                (sender as System.Timers.Timer).Enabled = false;

                // The timer event can arrive off the UI thread, so the quit is posted to the
                // form's thread with BeginInvoke when needed rather than run directly.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new RemoteShutdownMainEvent(ShutDownFromRemoteRequest));
                }
                else
                {
                    ShutDownFromRemoteRequest();
                }
                return;
            }

            // Integer division gives whole seconds: 5000 left shows "5 seconds" and 1000 shows "1
            // second"; the plural test uses milliseconds, so 1500 left would show "1 seconds".
            string timeLeft = (remoteShutdownTimerTimeLeft / 1000).ToString();
            timeLeft += remoteShutdownTimerTimeLeft > 1000 ? " seconds" : " second";

            // The toast is shown through the multicaster's synchronization context with Send,
            // which waits until the delegate has run there; it names the requestor from the
            // requestorUserName and requestorDisplayName fields.
            multicasterApplicationContext.Send(
                new SendOrPostCallback(
                    delegate
                    {
                        toastMessageWindow.Show("Remote Program Shutdown",
                            "Shutdown will occur in " + timeLeft + ".", requestorUserName, requestorDisplayName,
                            String.Empty, String.Empty, 500,
                            8000, 500);
                    }),
                null);
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: CheckShouldSkipCopyingUpdateToNetwork

        public bool CheckShouldSkipCopyingUpdateToNetwork()
        {
            // Returns true to skip publishing the local setup to the network, and only internal
            // licenses can produce true; any exception falls through to false, so a failed check
            // lets the copy go ahead.
            try
            {
                // Product-development licenses always skip, without looking at the database or the
                // web.
                if (ApplicationGlobal.License != null && ApplicationGlobal.License.IsInternal())
                {
                    if (ApplicationGlobal.License.LicenseType == LicenseType.License_ProductDevelopment)
                    {
                        return true;
                    }

                    if (ApplicationGlobal.License.LicenseType == LicenseType.License_Internal)
                    {
                        // An internal license with no database info skips, since the server name
                        // test below needs DbInfo.
                        if (ApplicationGlobal.AdministrationSettings.DbInfo == null)
                        {
                            return true;
                        }
                        // Only the machine part of the server name is compared: "QASRV\SQL2"
                        // becomes "qasrv"; a name starting with a backslash has index 0 and is
                        // kept whole.
                        string fullServerName = ApplicationGlobal.AdministrationSettings.DbInfo.ServerName.ToLower();
                        if (fullServerName.IndexOf('\\') > 0)
                        {
                            fullServerName = fullServerName.Substring(0, fullServerName.IndexOf('\\'));
                        }
                        // listQaServers holds lowercase machine names, and a match means the copy
                        // is skipped.
                        if (listQaServers.Contains(fullServerName))
                        {
                            return true;
                        }

                        // The update log is asked when the published web setup was last changed,
                        // to compare with the running build's date.
                        global::MelveTor.UpdateLog.UpdateLogWrapper updateLog = new global::MelveTor.UpdateLog.UpdateLogWrapper(ApplicationGlobal.License,
                            ApplicationGlobal.ApplicationConstants.ApplicationType,
                            ApplicationGlobal.AdministrationSettings);
                        DateTime appLastTouched = LanbeLia.Tools.MiscTools.GetApplicationVersion();
                        DateTime webAppLastModified =
                            updateLog.GetLatestWebUpdateDateTimeInformation(
                                ApplicationGlobal.ApplicationConstants.WebUpdateFilename);
                        // Strictly newer here, unlike the run check which also skips on equal
                        // dates; with equal dates the copy still proceeds.
                        if (appLastTouched > webAppLastModified)
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure of the license, database or web lookups resolves to false, meaning
                // do not skip.
                return false;
            }
            return false;
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: CheckShouldSkipRunningProgramUpdate

        private bool CheckShouldSkipRunningProgramUpdate()
        { 
            // Same checks as CheckShouldSkipCopyingUpdateToNetwork, but the result decides whether
            // the login update prompt is suppressed; exceptions again yield false, so the check
            // proceeds.
            try
            {
                if (ApplicationGlobal.License != null && ApplicationGlobal.License.IsInternal())
                {
                    if (ApplicationGlobal.License.LicenseType == LicenseType.License_ProductDevelopment)
                    {
                        return true;
                    }

                    if (ApplicationGlobal.License.LicenseType == LicenseType.License_Internal)
                    {
                        if (ApplicationGlobal.AdministrationSettings.DbInfo == null)
                        {
                            return true;
                        }
                        string fullServerName = ApplicationGlobal.AdministrationSettings.DbInfo.ServerName.ToLower();
                        if (fullServerName.IndexOf('\\') > 0)
                        {
                            fullServerName = fullServerName.Substring(0, fullServerName.IndexOf('\\'));
                        }
                        if (listQaServers.Contains(fullServerName))
                        {
                            return true;
                        }

                        global::MelveTor.UpdateLog.UpdateLogWrapper updateLog = new global::MelveTor.UpdateLog.UpdateLogWrapper(ApplicationGlobal.License,
                            ApplicationGlobal.ApplicationConstants.ApplicationType,
                            ApplicationGlobal.AdministrationSettings);
                        DateTime appLastTouched = LanbeLia.Tools.MiscTools.GetApplicationVersion();
                        DateTime webAppLastModified =
                            updateLog.GetLatestWebUpdateDateTimeInformation(
                                ApplicationGlobal.ApplicationConstants.WebUpdateFilename);
                        // Greater than or equal: a running build dated the same as the web setup
                        // is treated as current, so no update is offered.
                        if (appLastTouched >= webAppLastModified)
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        #endregion
        #region Method: CompareSetupToProgramVersion

        /// <summary>
        /// Compares the running entry assembly's version with a setup file's ProductVersion and
        /// reports the result from the application's side: ApplicationIsOlder means the setup would
        /// install something newer. The ErrorCode reports only whether the comparison could be
        /// made; checkSilently false lets GetSetupFileVersion show a retrying progress dialog.
        /// </summary>
        public ErrorCode CompareSetupToProgramVersion(string setupFilePath, out ProgramUpdateTools.CompareResults compareResults, bool checkSilently = true)
        {
            // The out value starts as ApplicationIsSame, so it stays Same on the early failure
            // returns from the setup read or the assembly version.
            compareResults = ProgramUpdateTools.CompareResults.ApplicationIsSame;
            
            try
            {
                // get setup version

                FileVersionInfo setupVersionInfo = null;

                // The version read may retry for a while when logic v2 is on and the check is not
                // silent; its failure is passed straight to the caller.
                ErrorCode error = GetSetupFileVersion(setupFilePath, out setupVersionInfo, checkSilently);
                if (!error.Success) return error;

                // get application version

                Version currentProgramVersion = null;
                try
                {
                    // The entry assembly is the running executable, so its version is what is
                    // compared and not this library's version.
                    currentProgramVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                    if (currentProgramVersion == null)
                    {
                        return new ErrorCode(false, "The following error occurred while comparing the setup version to the application version: Unable to determine the current application's version");
                    }
                }
                catch (Exception ex)
                {
                    return new ErrorCode(false, "The following error occurred while comparing the setup version to the application version: " + ex.Message);
                }

                // A missing setup or unreadable version info counts as the application being
                // newer, which returns success and therefore never triggers an update or a copy.
                if (setupVersionInfo == null || !File.Exists(setupFilePath))
                {
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                }
                else 
                {
                    // Version info that exists but lacks either string is reported as an error as
                    // well as ApplicationIsNewer.
                    if (setupVersionInfo.ProductVersion == null || setupVersionInfo.FileVersion == null)
                    {
                        compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                        
                        return new ErrorCode(false, "The following error occurred while comparing the setup version to the application version: Unable to determine the ProductVersion or FileVersion of the setup file.");
                    }

                    
                    // A setup stamped with FileVersion "1.00.0000" is never treated as newer,
                    // whatever its ProductVersion says.
                    if (setupVersionInfo != null && StringTools.GetString(setupVersionInfo.FileVersion).Trim() == "1.00.0000")
                    {
                        // presumably vb issue with recompile needed
                        compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                    }
                    else
                    {
                        compareResults = ProgramUpdateTools.CompareResults.ApplicationIsSame;
                        string[] currentVersionNumbers = currentProgramVersion.ToString().Trim().Split('.');
                        string[] setupFileVersionNumbers = StringTools.GetString(setupVersionInfo.ProductVersion).Trim().Split('.');
                        for (int i = 0; i < currentVersionNumbers.Length; i++)
                        {
                            if (i >= setupFileVersionNumbers.Length) // a previous value has been more to blame than this one
                            {
                                compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                                break;
                            }

                            // Each part is converted through DataTools.ToType, so the comparison
                            // is numeric and "10" ranks above "9".
                            int c = DataTools.ToType<int>(currentVersionNumbers[i]);
                            int s = DataTools.ToType<int>(setupFileVersionNumbers[i]);
                            if (c > s)
                            {
                                compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                                break;
                            }
                            else if (c < s)
                            {
                                compareResults = ProgramUpdateTools.CompareResults.ApplicationIsOlder;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "An error occurred trying to check if an update was necessary.", ex.GetExceptionDetailsString(ApplicationGlobal.License));
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Runs on the progress dialog's background worker and retries reading the setup file's
        /// version info, since the file may be in the middle of a copy; e.Argument carries an
        /// object array whose first item is the path.
        /// </summary>
        private void CheckUpdateFileBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] data = (object[])e.Argument;
            string setupFileAndPath = (string)data[0];

            FileVersionInfo setupVersionInfo = null;
            ErrorCode error = new ErrorCode();
            int loopCount = 0;
            int maxLoopCount = 4 * 60;
            int delay = 1000 / 4; // delay per loop
            // The loop makes at most 10 attempts, sleeping 3000 ms after each failed read, so it
            // waits about 30 seconds before giving up.
            maxLoopCount = 10;
            delay = 3000;
            var lastException = (Exception)null;

            // The cancel flag is cleared at the start of each run, so a cancel from an earlier
            // check cannot stop this one.
            _updateFileBackgroupWorkerCancelled = false;
            do
            {
                // Cancellation is only seen at the top of a pass, so it can take up to one 3000 ms
                // sleep to take effect.
                if (_updateFileBackgroupWorkerCancelled)
                {
                    // exit process from cancel event 
                    break;
                }
                lastException = null;
                try
                {
                    // A missing file ends the loop at once without an error; the caller later
                    // treats the null version info as the application being newer.
                    if (!File.Exists(setupFileAndPath))
                    {
                        // cannot detect version on file that does not exist
                        break;
                    }

                    setupVersionInfo = FileVersionInfo.GetVersionInfo(setupFileAndPath);
                    if (setupVersionInfo != null)
                    {
                        // Version info with an empty FileVersion is treated as not yet readable
                        // and retried, as is any exception during the read.
                        if (String.IsNullOrEmpty(setupVersionInfo.FileVersion))
                        {
                            setupVersionInfo = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    setupVersionInfo = null;
                    lastException = ex;
                }

                // Sleeping only after a failed read keeps a successful first attempt from adding
                // any delay.
                if (setupVersionInfo == null)
                {
                    System.Threading.Thread.Sleep(delay);
                }

                if (setupVersionInfo != null)
                {
                    break; // value has been obtained
                }
            }
            while (++loopCount < maxLoopCount);

            // loopCount reaches the maximum only when every attempt failed; a success, a cancel or
            // a missing file breaks out earlier with a smaller count and no error.
            if (loopCount >= maxLoopCount)
            {
                error = new ErrorCode(false,
                    "The maxium number of attempts was reached while trying obtain the latest program update version.  Attempts: " +
                    loopCount.ToString() + " \r\n Last Exception: " + (lastException != null ? lastException.Message : "Unknown"));
            }

            // Return the value through the Result property. 
            e.Result = 
                new object[] 
                { 
                    setupVersionInfo,
                    error
                };
        }

        /// <summary>
        /// Sets the flag polled by the worker loop; the worker thread reads it, so it takes effect
        /// at the start of the next pass.
        /// </summary>
        private void CheckUpdateFileBackgroundWorker_CancelEvent(object sender, EventArgs e)
        {
            _updateFileBackgroupWorkerCancelled = true;
        }

        /// <summary>
        /// Reads a setup file's version info either through a cancellable progress dialog with
        /// retries, or with one direct read; the returned ErrorCode carries any failure and
        /// fileVersionInfo stays null when nothing was read.
        /// </summary>
        private ErrorCode GetSetupFileVersion(string setupFileAndPath, out FileVersionInfo fileVersionInfo, bool checkSilently = true)
        {
            ErrorCode error = new ErrorCode();
            fileVersionInfo = null;

            // The dialog route is used only when the caller allows UI and the administration
            // settings turn on update logic v2; silent calls always take the single direct read.
            if (!checkSilently && ApplicationGlobal.AdministrationSettings.UseProgramUpdateLogicV2)
            {
                using (var progressDialog = new ProgressDialog(
                    "Checking network program version.  This may take a minute.", 
                    "Program Version Validation...", new object[] { setupFileAndPath }))
                {
                    progressDialog.Style = ProgressBarStyle.Marquee;
                    progressDialog.MinimumDisplayTime = 2000;
                    // The worker and cancel handlers are attached before ShowDialog, which runs
                    // the worker and blocks until it completes or is cancelled.
                    progressDialog.BackgroundWorker.DoWork += CheckUpdateFileBackgroundWorker_DoWork;
                    progressDialog.CancelEvent += CheckUpdateFileBackgroundWorker_CancelEvent;
                    progressDialog.ShowDialog();

                    // check the error message
                    if (progressDialog.Result == CompletionResult.Completed &&
                        progressDialog.ProgressWorkerResult != null)
                    {
                        // The worker's result is an object array of version info and ErrorCode in
                        // that order, matching what CheckUpdateFileBackgroundWorker_DoWork writes
                        // into e.Result.
                        var result = (object[])progressDialog.ProgressWorkerResult;
                        fileVersionInfo = result[0] as FileVersionInfo;
                        error = result[1] as ErrorCode;
                    }
                    else if (progressDialog.Result == CompletionResult.Cancelled) 
                    {
                        error = new ErrorCode(false, 
                            "Could not determine the latest program update version.  Reason: the process was cancelled by user.");
                    }
                    else
                    {
                        // Any other dialog outcome, or a completed run without a result, is
                        // reported as a failure with no version info.
                        error = new ErrorCode(false, "The latest program version could not be obtained.");
                    }
                }
            }
            else
            {
                try
                {
                    // The direct route makes one attempt; a missing file returns the initial
                    // ErrorCode with null version info instead of an error.
                    if (File.Exists(setupFileAndPath))
                    {
                        fileVersionInfo = FileVersionInfo.GetVersionInfo(setupFileAndPath);
                    }
                }
                catch (Exception ex)
                {
                    // The message names logic v1.0 so a failure can be told apart from the
                    // retrying v2 route.
                    return new ErrorCode(false, "The following error occurred while comparing the setup version to the application version: " + ex.Message + "\r\nProgam update logic: v1.0");
                }
            }
            
            return error;
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: RunUpdate
        
        public bool RunUpdate(bool enableDiagnostics = false)
        {
            // Starts the network setup and quits the program; true means the launch path was
            // taken, false means an exception escaped before or outside the elevated launch's own
            // error handling.
            try
            {
                string networkSetupFile = ProgramUpdateTools.GetNetworkSetupFilename();
                // The same switch string is passed to the setup in every launch route, written
                // into the batch file on the alternate route.
                string cmdText = @"/V""/qb+""";

                // Users who may run as admin get the setup started under the stored admin
                // credentials; everyone else starts it under their own account.
                bool isAdministrator = ElevatedSecurityTools.UserCanRunAsAdmin(ApplicationGlobal.AdministrationSettings);

                if (isAdministrator)
                {
                    ProcessStartInfo procInfo = null;

                    // The alternate routine runs the setup through a temporary batch file executed
                    // by cmd.exe under the admin account, instead of starting the setup executable
                    // itself with those credentials.
                    if (ApplicationGlobal.AdministrationSettings.UseAlternateUacRoutine)
                    {
                        // clean up any update bat existing
                        try
                        {
                            // Leftover update batch files from earlier runs are deleted from the
                            // all-users data folder, and any failure here is ignored so it cannot
                            // block the update.
                            string[] batFiles = Directory.GetFiles(CommonFolderTools.GetAllUsersDataPath(), "BSAUP~*.bat");

                            if (batFiles.Length > 0)
                            {
                                for (int i = batFiles.Length; i >= 1; i--)
                                {
                                    File.Delete(batFiles[i - 1]);
                                }
                            }
                        }
                        catch
                        {
                        }

                        // A new GUID makes each batch file name unique, so a file still in use
                        // from a previous run is never overwritten.
                        string batFilePathAndName = System.IO.Path.Combine(CommonFolderTools.GetAllUsersDataPath(), "BSAUP~" + Guid.NewGuid().ToString() + ".bat");

                        using (StreamWriter sw = new StreamWriter(batFilePathAndName))
                        {
                            // The setup path is quoted inside the batch file so paths with spaces
                            // survive cmd's parsing.
                            sw.WriteLine(@"""" + networkSetupFile + @""" " + cmdText);

                            // With diagnostics on, a trailing pause keeps the console window open
                            // so the setup's output can be read.
                            if (enableDiagnostics)
                            {
                                sw.WriteLine("pause");
                            }
                            sw.Close();
                        }

                        // The batch path is converted to its 8.3 short form into a 260-character
                        // buffer, which keeps spaces out of the path given to cmd.
                        StringBuilder shortFile = new StringBuilder(260);
                        WindowsAPI.GetShortPathName(batFilePathAndName, shortFile, 260);

                        procInfo = new ProcessStartInfo("cmd.exe");
                        SecureString password = ElevatedSecurityTools.GetActualAdminPassword(ApplicationGlobal.AdministrationSettings.DbInfo);
                        procInfo.UserName = ElevatedSecurityTools.GetActualAdminUsernameAsString(ApplicationGlobal.AdministrationSettings.DbInfo);
                        procInfo.Password = password;
                        procInfo.Domain = LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainName;
                        // UseShellExecute must be false whenever UserName and Password are set, or
                        // Process.Start rejects the credentials.
                        procInfo.UseShellExecute = false;
                        // Ampersands are escaped as ^& because cmd would otherwise treat & in the
                        // path as a command separator.
                        procInfo.Arguments = "/C " + "\"" + shortFile.ToString().Replace("&", "^&") + "\"";
                        procInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    }
                    else
                    {
                        // The direct route starts the setup executable itself under the admin
                        // credentials with the same switches.
                        procInfo = new ProcessStartInfo(networkSetupFile);
                        SecureString password = ElevatedSecurityTools.GetActualAdminPassword(ApplicationGlobal.AdministrationSettings.DbInfo);
                        procInfo.UserName = ElevatedSecurityTools.GetActualAdminUsernameAsString(ApplicationGlobal.AdministrationSettings.DbInfo);
                        procInfo.Password = password;
                        procInfo.Domain = LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainName;
                        procInfo.UseShellExecute = false;
                        procInfo.Arguments = cmdText;
                        procInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    }

                    try
                    {
                        // The program is closed only after Process.Start returns, so a launch that
                        // throws leaves the program running and shows the error.
                        Process.Start(procInfo);

                        if (Startup != null)
                        {
                            // Startup is told before quitting so it can react to a shutdown caused
                            // by an update.
                            Startup.NotifyAboutToQuitForUpdate();
                        }

                        QuitProgram(false);
                    }
                    catch (Exception ex)
                    {
                        // The error names the user and domain that were tried, since a credential
                        // problem is the usual way this launch fails.
                        string message = string.Format("Error running update! (user: {0}, domain {1})", procInfo.UserName, procInfo.Domain);
                        BMessageBoxWithDetails.ShowError(message, ex);
                    }
                }
                else
                {
                    // Without admin rights the setup is started under the current user, and any
                    // exception here reaches the outer catch and returns false.
                    Process.Start(networkSetupFile, cmdText);
                    QuitProgram(false);
                }

                return true;
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Failed to run update.", ex);

                return false;
            }
        }

        #endregion

        // *****************************************************************************
        // *****************************************************************************

        #region Method: CopyLocalSetupToNetwork

        public ErrorCode CopyLocalSetupToNetwork(bool fromAutoUpdate)
        {
            // Publishes the local setup to the network location when it is newer there, after a
            // series of early exits; fromAutoUpdate true skips the check of the local setup
            // against the running program, which DoAutoDownload relies on.
            if (ApplicationGlobal.AdministrationSettings != null)
            {
                if (ApplicationGlobal.AdministrationSettings.DisableCheckForUpdateOnNetwork == true)
                {
                    return new ErrorCode(true);
                }
            }

            // start: check if this is QA workstation
            
            string localSetupFile = ProgramUpdateTools.GetLocalSetupFilename();
            // Both paths come from ProgramUpdateTools, so the local and network setups keep the
            // same naming on every workstation.
            string networkSetupFile = ProgramUpdateTools.GetNetworkSetupFilename();

            // No local setup means nothing to publish, which counts as success.
            if (File.Exists(localSetupFile) == false)
            {
                return new ErrorCode(true);
            }

            // Machines whose name contains either of two fixed substrings never publish, whatever
            // the license.
            if (System.Environment.MachineName.ToLower().Contains("JordanVM".ToLower()) ||
                System.Environment.MachineName.ToLower().Contains("CaseyVM".ToLower()))
            {
                return new ErrorCode();
            }

            // Internal licenses also stop for two shorter machine-name substrings, which cover
            // more machine names than the test above.
            if (ApplicationGlobal.License != null && ApplicationGlobal.License.LicenseType == LicenseType.License_Internal)
            {
                if (System.Environment.MachineName.ToLower().Contains("Jord".ToLower()) ||
                    System.Environment.MachineName.ToLower().Contains("Case".ToLower()))
                {
                    return new ErrorCode();
                }
            }

            // License, QA-server and web-date rules from CheckShouldSkipCopyingUpdateToNetwork can
            // also stop the copy.
            if (CheckShouldSkipCopyingUpdateToNetwork())
            {
                return new ErrorCode();
            }

            // end: check if this is QA workstation

            // determine if local setup is newer than what is on the network
            ErrorCode error = new ErrorCode(true);
            
            // A manual or login copy first makes sure the local setup matches the build that is
            // running, so an outdated local file is not pushed out by accident.
            if (!fromAutoUpdate)
            {
                // determine if the Local Setup Version is older than what the program is currently being run as
                // in which case, the local setup is not being kept up to date with when programs are being run
                ProgramUpdateTools.CompareResults localSetupComparedToApplicationResults;
                // The comparison may show the retrying progress dialog, since checkSilently is
                // false.
                error = this.CompareSetupToProgramVersion(localSetupFile, out localSetupComparedToApplicationResults, false);
                if (!error.Success)
                {
                    return error;
                }
                
                // When the local setup differs from the running build, the network setup is
                // checked too: if that already matches the running build, the mismatch is harmless
                // and the copy test continues.
                if (localSetupComparedToApplicationResults != ProgramUpdateTools.CompareResults.ApplicationIsSame)
                {
                    // before we determine whether or not this is due newer or older, we should first 
                    // check to see if the network program is the same as the active application is because
                    // it doesn't much matter in that case which the local setup is newer than because they are all the same
                    bool networkProgramIsSameAsLocal = false;
                    ProgramUpdateTools.CompareResults networkProgramComparedToApplicationResults;
                    // A failed network comparison is treated the same as a mismatch, because only
                    // a successful Same result sets the flag.
                    ErrorCode tempError = this.CompareSetupToProgramVersion(networkSetupFile, out networkProgramComparedToApplicationResults, false);
                    if (tempError.Success &&
                        networkProgramComparedToApplicationResults == ProgramUpdateTools.CompareResults.ApplicationIsSame)
                    {
                        networkProgramIsSameAsLocal = true;
                    }

                    if (!networkProgramIsSameAsLocal) // only divert if the network program doesn't match the active application
                    {
                        // determine if the Local Program is older than what the network installer file would currently install
                        // in which case, they are attempting to copy a setup out to update the network that is 'older' than 
                        // what the network setup already is set to - this is almost always going to be unintentional and therefore should
                        // be discoursaged by asking the user if they want to download the update first or simply cancel the copy
                        if (ApplicationGlobal.User != null &&
                            ApplicationGlobal.User.HasAccess(ApplicationGlobal.ApplicationConstants.ApplicationType,
                            global::MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion))
                        {
                            // Users with the download permission are offered a fresh web download
                            // instead of a silent refusal.
                            string message = "When determining whether or not to copy the local setup file to the network it was determined that the local setup version does not match the version of " + ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType) + " that is currently being run.  It is recommended that you download the latest update from the web.\n\nWould you like to do that now?";
                            DialogResult result = BMessageBox.Show(message, "Information",
                                                                  MessageBoxButtons.YesNo,
                                                                  MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                // DoAutoDownload calls CopyLocalSetupToNetwork with true, so this
                                // block is not re-entered; after it returns, the setup comparison
                                // below still runs.
                                DoAutoDownload();
                            }
                            else
                            {
                                // Declining returns success so the user is not shown an error at
                                // every login.
                                return new ErrorCode(true); // no error to be shown - we don't want to bug them everytime they start the program
                            }
                        }
                        else
                        {
                            // testing by click of copy button in program setting wont get to this else statement, because download latest version
                            // will be true - but on a normal copy during login, this will happen and it is entirely possible for the
                            // methods that get called to throw exceptions because the user doesn't have download permission inside the program
                            // but its probably good to let them know that the version numbers don't match when logging in
                            return new ErrorCode(false,
                                                   "When determining whether or not to copy the local setup file to the network it was determined that the local setup version does not match the version of " + ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType) + " that is currently being run.  The setup will not be copied out on to the network.");
                        }
                    }
                }
            }

            // determine if local setup is newer than what is on the network
            ProgramUpdateTools.SetupCompareResults setupCompareResults;
            // Only a local setup that is strictly newer than the network one is copied; an equal
            // or older local file falls through to the success return below.
            error = ProgramUpdateTools.CompareSetupVersions(localSetupFile, networkSetupFile, out setupCompareResults);
            if (!error.Success)
            {
                return error;
            }

            if (setupCompareResults == ProgramUpdateTools.SetupCompareResults.LocalIsNewer)
            {
                // then go ahead with the copy

                error = ProgramUpdateTools.PerformUpdateFileCopy(localSetupFile, networkSetupFile, false);
                // After a successful copy the common XML file is updated, and that call's result
                // becomes this method's result.
                if (!error.Success)
                {
                    return error;
                }

                // update the common.xml file with the new network sql info
                // if version updates to common file changed, then must change it in form 'Local Setup'
                
                return ProgramUpdateTools.UpdateCommonXML();
            }
            else
            {
                // Success without copying when the network setup is the same or newer.
                return new ErrorCode(true); // do not copy, but not because network setup is newer than local setup
            }
        }
        #endregion

        // *****************************************************************************
        // *****************************************************************************
        #region Method: CheckIfApplicationNeedsUpdating

        private  ErrorCode CheckIfApplicationNeedsUpdating(User loginUser)
        {
            // Runs at login: when the network setup is newer than the running program it asks the
            // user to update, then either quits or starts the setup. It returns an error only when
            // the version comparison fails, or in the internal-license case below.
            if (ApplicationGlobal.AdministrationSettings != null)
            {
                if (ApplicationGlobal.AdministrationSettings.DisableCheckForUpdateOnNetwork == true)
                {
                    return new ErrorCode(true);
                }
            }

            string netSetupFileAndPath = ProgramUpdateTools.GetNetworkSetupFilename();

            // check to see if a new version is available
            if (!File.Exists(netSetupFileAndPath))
            {
                // A missing network setup means there is nothing to offer, and the check passes.
                return new ErrorCode(true);
            }

            // CheckShouldSkipRunningProgramUpdate suppresses the prompt for development licenses,
            // QA servers or a build no older than the web setup.
            if (CheckShouldSkipRunningProgramUpdate())
            {
                return new ErrorCode(true);
            }

            ProgramUpdateTools.CompareResults compareResults;
            // Only ApplicationIsOlder leads to a prompt; a newer or equal application passes the
            // check.
            ErrorCode error = this.CompareSetupToProgramVersion(netSetupFileAndPath, out compareResults, false);
            if (!error.Success)
            {
                return error;
            }

            if (compareResults == ProgramUpdateTools.CompareResults.ApplicationIsOlder)
            {
                // determine the appVersion
                string applicationVersion = "Unknown";
                string currentSetupFileVersion = "Unknown";

                try
                {

                    Version v = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                    string appUpdateDateString = LanbeLia.Tools.MiscTools.GetApplicationVersionDateString();

                    currentSetupFileVersion = appUpdateDateString + " (" + v.ToString().Trim() + ")";

                    FileVersionInfo fileVersionInfo = null;
                    // Despite its name, applicationVersion ends up holding the network setup's
                    // date and ProductVersion; any failure here leaves the "Unknown" text in the
                    // message rather than stopping the prompt.
                    fileVersionInfo = FileVersionInfo.GetVersionInfo(netSetupFileAndPath);

                    string fileDateString = "";

                    try
                    {
                        FileInfo fileInfo = new FileInfo(netSetupFileAndPath);

                        if (fileInfo != null)
                        {
                            // The network setup's last write time stands in for its release date.
                            fileDateString = fileInfo.LastWriteTime.ToString("MM/dd/yyyy");
                        }
                    }
                    catch
                    {
                    }

                    applicationVersion = fileDateString + " (" + StringTools.GetString(fileVersionInfo.ProductVersion).Trim() + ")";
                }
                catch (Exception)
                {
                }

                string message = string.Empty;
                // Application names containing "System" drop the word "program" from the prompt;
                // the rest of the text is the same.
                if (ApplicationGlobal.ApplicationConstants.ApplicationName.Contains("System"))
                {
                    message = string.Format("This Workstation needs to be updated to the latest version of the {0}.\nYour program version is {1}.\nThe newest version is {2}.\nWould you like to run the update now?", ApplicationGlobal.ApplicationConstants.ApplicationName, currentSetupFileVersion, applicationVersion);
                }
                else
                {
                    message = string.Format("This Workstation needs to be updated to the latest version of the {0} program.\nYour program version is {1}.\nThe newest version is {2}.\nWould you like to run the update now?", ApplicationGlobal.ApplicationConstants.ApplicationName, currentSetupFileVersion, applicationVersion);
                }

                DialogResult result = BMessageBox.Show(message, "Run Program Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Declining an available update closes the program, so an outdated build cannot
                // keep running.
                if (result == DialogResult.No)
                {
                    // The only exception is an internal license on a machine whose name contains
                    // either fixed substring; there the method returns without quitting.
                    if (ApplicationGlobal.License != null && ApplicationGlobal.License.LicenseType == global::MelveTor.LicenseType.License_Internal)
                    {
                        // if its QA just exit program, it is QA doing testing matrix work
                        if (System.Environment.MachineName.ToLower().Contains("Jord".ToLower()) ||
                            System.Environment.MachineName.ToLower().Contains("Case".ToLower()))
                        {
                            return new ErrorCode();
                        }
                    }

                    QuitProgram(false);
                }
                else
                {
                    // RunUpdate quits on its own after a successful launch; a false result means
                    // it failed, and the program is closed anyway.
                    bool bUpdateResult = this.RunUpdate();
                    if (!bUpdateResult)
                    {
                        this.QuitProgram(false);
                    }
                }
            }

            return new ErrorCode(true);
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: DoAutoDownload

        public void DoAutoDownload()
        {
            DoAutoDownload(string.Empty);
        }

        public void DoAutoDownload(string alternatePath)
        {
            // Downloads the web setup into the local setup path with the WebDownload dialog, then
            // publishes it to the network and runs it; the overload without arguments uses the
            // default web location.
            string localSetupPath = ProgramUpdateTools.GetLocalSetupFilename();

            using (WebDownload wd = new WebDownload(ApplicationGlobal.ApplicationConstants.WebUpdateFilename,
                localSetupPath, 
                @"https://update.contoso.example/Support/updates/dotnet/", false))
            {
                // A non-empty alternatePath replaces WebPath entirely, so it must already include
                // the file name, as DownloadUnscheduledUpdate does.
                if (!string.IsNullOrEmpty(alternatePath))
                {
                    wd.WebPath = alternatePath;
                }

                // The dialog performs the download; everything after it is skipped when the user
                // cancelled.
                wd.ShowDialog();

                if (!wd.cancelled)
                {
                    wd.Close();
                    // DoEvents lets the closed dialog finish repainting and releasing before the
                    // file checks below.
                    Application.DoEvents();

                    // check if file exists
                    if (!File.Exists(localSetupPath))
                    {
                        BMessageBox.Show("Failed downloading update. Please contact Contoso Support for further assistance.\n\nUnable to locate the file:\n" + localSetupPath, "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                        return;
                    }

                    // check if file is right size
                    FileInfo fi = new FileInfo(localSetupPath);
                    // A download under 100,000 bytes is treated as failed and nothing is published
                    // or run.
                    if (fi.Length < 100000)
                    {
                        BMessageBox.Show("Failed downloading update. Please contact Contoso Support for further assistance.", "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                        return;
                    }

                    // tell counter we are starting update
                    try
                    {
                        // Non-internal licenses report the update to the update log with the
                        // running build's date and the web setup's date; any failure of this
                        // reporting is ignored.
                        if (ApplicationGlobal.License != null &&
                            ApplicationGlobal.License.LicenseType != LicenseType.License_Internal)
                        {
                            // for QA we don't want to create this record / reading useless results
                            global::MelveTor.UpdateLog.UpdateLogWrapper updateLog = new global::MelveTor.UpdateLog.UpdateLogWrapper(ApplicationGlobal.License,
                                ApplicationGlobal.ApplicationConstants.ApplicationType,
                                ApplicationGlobal.AdministrationSettings);
                            DateTime appLastTouched = LanbeLia.Tools.MiscTools.GetApplicationVersion();
                            DateTime webAppLastModified =
                                updateLog.GetLatestWebUpdateDateTimeInformation(
                                    ApplicationGlobal.ApplicationConstants.WebUpdateFilename);
                            updateLog.SendProgramUpdateInfo(ApplicationGlobal.ApplicationConstants.ApplicationType,
                                ApplicationGlobal.License.LicensedTo,
                                appLastTouched,
                                webAppLastModified);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // Passing true skips the check of the local setup against the running
                        // build, which a fresh download would normally fail, and avoids
                        // re-entering the download prompt.
                        ErrorCode error = CopyLocalSetupToNetwork(true);

                        if (error.Success)
                        {
                            RunUpdate();
                        }
                        else
                        {
                            // A failed copy is shown and the update is not run, so a bad network
                            // copy is never launched.
                            LanbeLia.Tools.MiscTools.DisplayError(error, false, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        BMessageBoxWithDetails.ShowError("Failed running update - Please contact Contoso Support for further assistance.", ex);
                    }
                }
            }
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: DoManualDownload

        private void DoManualDownload()
        {
            // The dialog lets the user pick a setup file; the file is copied to the network and
            // run only if the user chose to run it and the file exists.
            using (ManualDownloadForm mdf = new ManualDownloadForm())
            {
                mdf.ShowDialog();

                if (mdf.RunAutoUpdateFile && File.Exists(mdf.UpdatePathAndFileName))
                {
                    // copy the file up the network
                    string networkSetupFile = ProgramUpdateTools.GetNetworkSetupFilename();

                    // The picked file is copied straight to the network setup location, without
                    // the version checks of CopyLocalSetupToNetwork.
                    ErrorCode error = ProgramUpdateTools.PerformUpdateFileCopy(mdf.UpdatePathAndFileName, 
                        networkSetupFile, true);
                    if (error.Success)
                    {
                        // The dialog's diagnostics choice is passed on; it only has an effect on
                        // the alternate route, where it adds a pause to the batch file.
                        RunUpdate(mdf.EnableDiagnostics);
                    }
                }
            }
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: DownloadUnscheduledUpdate

        public void DownloadUnscheduledUpdate()
        {
            // Same flow as the regular auto-download, but pointed at the unscheduled-release
            // folder with the full file URL.
            DoAutoDownload(@"https://update.contoso.example/Support/updates/dotnet/UnscheduledReleases/" +
                ApplicationGlobal.ApplicationConstants.WebUpdateFilename);
        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
        #region Method: tspDownloadUserSecuritySettings_Click

        private void tspDownloadUserSecuritySettings_Click(object sender, EventArgs e)
        {
            // Applications without a security settings document get a message and nothing is
            // downloaded.
            if (!ProgramHasUserSecuritySettings(ApplicationGlobal.ApplicationConstants.ApplicationType))
            {
                BMessageBox.ShowInformation("The user security settings document is not yet available for this application.");
                return;
            }

            try
            {
                bool downloadFile = true;

                // Either date may be null, and then the comparison below is skipped and the
                // document downloads without asking.
                DateTime? webLastModifiedDate = GetWebSecuritySettingsLastModifiedDate(GetWebSecurityFileAndPath(), false);
                DateTime? localLastModifiedDate = GetLocalSettingsLastModifiedDate();

                if (localLastModifiedDate != null && webLastModifiedDate != null)
                {
                    // Only calendar dates are compared, so a local copy saved later on the same
                    // day as the web update also counts as current: local 05/02 10:00 against web
                    // 05/02 16:00 still asks first.
                    if (localLastModifiedDate.Value.Date >= webLastModifiedDate.Value.Date)
                    {
                        DialogResult result = BMessageBox.Show(
                            "You have the latest version of the user security settings document.  Would you like to proceed anyway?",
                                                              "Information",
                                                              MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Question);
                        if (result != DialogResult.Yes)
                        {
                            downloadFile = false;
                        }
                    }
                }

                // The web date is passed along with the download, presumably for the document's
                // local record; the true flag is the same on every call from this handler.
                if (downloadFile)
                {
                    DownloadLatestUserSettingsDocument(webLastModifiedDate, true);
                }
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.Show(
                    "An error was encountered while obtaining the web version of the help document",
                    "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #endregion
        // *****************************************************************************
        // *****************************************************************************
    }
}
