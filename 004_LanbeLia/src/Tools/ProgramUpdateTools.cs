/*
 * Publishes the locally held setup file to the shared common application folder and keeps the
 * common XML version file there in step, so other installations can see that an update exists.
 * PerformSilentNetworkUpdate drives the flow. It refreshes the common XML, then resolves the local
 * and network setup paths from WebUpdateFilename and compares their versions with
 * CompareSetupVersions. It copies the local file across through PerformUpdateFileCopy only when
 * the local file is newer, and then refreshes the common XML again. State is shared through
 * ApplicationGlobal settings and constants, and results come back as ErrorCode values rather than
 * exceptions. The copy helpers can loop on user-chosen retries and show dialogs when asked to.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using MelveTor;
using MelveTor.Settings;
using MelveTor.Tools;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.FileIO;
using LanbeLia.Settings;
using LanbeLia.Controls;
using LanbeLia.UserInterface;

namespace LanbeLia.Tools
{
    /// <summary>
    /// This class handles all program update related tasks.
    /// </summary>
    public static class ProgramUpdateTools
    {
        /// <summary>
        /// Result of CompareSetupVersions, always stated from the side of the local setup file.
        /// </summary>
        public enum SetupCompareResults
        {
            LocalIsNewer,
            LocalIsOlder,
            LocalIsSame,
        }

        public enum CompareResults
        {
            ApplicationIsNewer,
            ApplicationIsOlder,
            ApplicationIsSame
        }

        /// <summary>
        /// Reads the version resources of both files and reports how the local setup relates to the
        /// network copy. The returned ErrorCode only says whether the versions could be read; the
        /// comparison itself comes back through the out parameter. A missing network file, or one
        /// whose FileVersion is the placeholder checked below, counts as LocalIsNewer.
        /// </summary>
        public static ErrorCode CompareSetupVersions(string localSetupFilePath, string networkSetupFilePath,
            out SetupCompareResults setupCompareResults)
        {
            //
            // setup defaults
            //
            setupCompareResults = SetupCompareResults.LocalIsSame;

            //
            // get the local setup file version
            //
            FileVersionInfo localSetupFileVersionInfo = null;
            // A missing or unreadable local file fails the whole comparison here, before the
            // network file is looked at.
            try
            {
                localSetupFileVersionInfo = FileVersionInfo.GetVersionInfo(localSetupFilePath);
            }
            catch (Exception error)
            {
                return new ErrorCode(false, "The following error occurred while trying to determine the " +
                    "update file version before copying it to the network: " + error.Message);
            }

            //
            // get the network setup file version
            //
            FileVersionInfo networkSetupFileVersionInfo = null;
            try
            {
                // Guarded by File.Exists so that a missing network file leaves the info null
                // instead of going to the catch and failing the call.
                if (File.Exists(networkSetupFilePath))
                {
                    networkSetupFileVersionInfo = FileVersionInfo.GetVersionInfo(networkSetupFilePath);
                }
            }
            catch (Exception error)
            {
                return new ErrorCode(false, "The following error occurred while trying to determine the " +
                    "update file version on the network before replacing it with the local setup: " + error.Message);
            }

            //
            // check to see if the network setup file was found
            //
            if (networkSetupFileVersionInfo == null || !File.Exists(networkSetupFilePath))
            {
                // There is nothing on the network to compare against, so the local file is treated
                // as the one to publish.
                setupCompareResults = SetupCompareResults.LocalIsNewer;
            }
            else if (networkSetupFileVersionInfo != null && networkSetupFileVersionInfo.FileVersion != null &&
                networkSetupFileVersionInfo.FileVersion.Trim() == "1.00.0000")
            {
                //
                // check to see if we have the dummy setup file, if so the local is always newer
                //
                setupCompareResults = SetupCompareResults.LocalIsNewer;
            }
            else
            {
                // Starts from LocalIsSame and keeps it if every local section matches, even when
                // the network version has extra sections. For example, local 2.10 against network
                // 2.10.0001 ends the loop with no difference found.
                setupCompareResults = SetupCompareResults.LocalIsSame;

                //
                // the setup version is in the format: X.XX.XXXX
                // do an integer compare of each section
                //  if we can't find a section in the network version, but there are
                //  still sections to look at in the local version, the local is considered
                //  newer.
                //
                string[] localSplit = StringTools.GetString(localSetupFileVersionInfo.ProductVersion).Trim().Split('.');
                // The placeholder check above reads FileVersion, while this section comparison
                // reads ProductVersion from both files.
                string[] networkSplit = StringTools.GetString(networkSetupFileVersionInfo.ProductVersion).Trim().Split('.');

                // Stops at the first section that differs, so sections weigh from left to right.
                // Local 2.10.0005 against network 2.9.0100 gives 2 = 2, then 10 > 9, so
                // LocalIsNewer without looking at the third section.
                for (int i = 0; i < localSplit.Length; i++)
                {
                    if (i >= networkSplit.Length)
                    {
                        setupCompareResults = SetupCompareResults.LocalIsNewer;
                        break;
                    }
                    else
                    {
                        // Sections are compared as integers, not strings, so "10" ranks above "9"
                        // and leading zeros as in "0005" do not count.
                        int localSplitInt = DataTools.ToType<int>(localSplit[i]);
                        int networkSplitInt = DataTools.ToType<int>(networkSplit[i]);
                        if (localSplitInt > networkSplitInt)
                        {
                            setupCompareResults = SetupCompareResults.LocalIsNewer;
                            break;
                        }
                        else if (localSplitInt != networkSplitInt)
                        {
                            // Any remaining inequality means the local section is the smaller one.
                            setupCompareResults = SetupCompareResults.LocalIsOlder;
                            break;
                        }
                    }
                }
            }

            // Every path that managed to read the versions reaches this line, whatever the
            // comparison result.
            return new ErrorCode(true);
        }

        /// <summary>
        /// Builds the path of the setup file in the shared common application folder. When no
        /// WebUpdateFilename is configured it returns an empty string, which File.Exists reports as
        /// absent, so callers fall into their no-file branches.
        /// </summary>
        public static string GetNetworkSetupFilename()
        {
            if (string.IsNullOrEmpty(ApplicationGlobal.ApplicationConstants.WebUpdateFilename))
            {
                return string.Empty;
            }

            //
            //netcommon data path
            //
            return Path.Combine(ApplicationGlobal.ApplicationSettings.CommonApplicationFolder,
                ApplicationGlobal.ApplicationConstants.WebUpdateFilename); //Will automatically use "\\"
        }

        /// <summary>
        /// Uses the same file name as GetNetworkSetupFilename, but under the all-users local data
        /// folder, where the setup to publish is expected.
        /// </summary>
        public static string GetLocalSetupFilename()
        {
            if (string.IsNullOrEmpty(ApplicationGlobal.ApplicationConstants.WebUpdateFilename))
            {
                return string.Empty;
            }

            //
            //local data path where the update filename is store
            //
            return Path.Combine(MiscTools.GetAllUsersDataPath(),
                ApplicationGlobal.ApplicationConstants.WebUpdateFilename);  //Will automatically use "\\"
        }

        /// <summary>
        /// Copies one file to the network common folder and repeats the attempt while the user
        /// picks Retry. With displayError false no dialog is shown, result stays No, and the loop
        /// ends after the first failure. A user cancel ends it at once with its own message.
        /// Identical source and destination paths count as success.
        /// </summary>
        public static ErrorCode PerformUpdateFileCopy(string localFileName, string netcommonFileName, bool displayError)
        {
            ErrorCode status = new ErrorCode(false);
            do
            {
                status = new ErrorCode(false);

                //
                // copy the execuable to the netcommon path directory for all users to automatically update themseleves
                //
                try
                {
                    // The comparison ignores case, so C:\Data\setup.exe and c:\data\SETUP.EXE
                    // count as the same file and nothing is copied.
                    if (localFileName.Equals(netcommonFileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        status = new ErrorCode(true);
                    }
                    else
                    {
                        //Ensure netcommon directory exists
                        string dir = Path.GetDirectoryName(netcommonFileName);
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }

                        // The old destination file is removed first, together with its read-only
                        // flag, so the copy does not collide with it.
                        FileTools.DeleteFileAndRemoveReadOnly(netcommonFileName);

                        ServerComputer serverComputer = new ServerComputer();
                        // AllDialogs shows the shell progress and confirmation dialogs, and
                        // ThrowException turns a user cancel in them into the
                        // OperationCanceledException caught below.
                        serverComputer.FileSystem.CopyFile(localFileName, netcommonFileName,
                            Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, 
                            Microsoft.VisualBasic.FileIO.UICancelOption.ThrowException);

                        status = new ErrorCode(true);

                        // The shell copy dialog can take focus away, so focus is handed back to
                        // the main form and to the control that last held it.
                        MainForm mainForm = ControlManager.GetMainForm();
                        if (mainForm != null && mainForm.TopLevelControl != null)
                        {
                            mainForm.TopLevelControl.Select();
                            Control focusedControl = ControlManager.GetFocusedControl();
                            if (focusedControl != null)
                            {
                                focusedControl.Focus();
                                focusedControl.Select();
                            }
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    // "Aborted" is the marker the failure check below looks for to tell a cancel
                    // from an error.
                    status = new ErrorCode(false, "Aborted");
                }
                catch (Exception error)
                {
                    status = new ErrorCode(false, "Failed to copy latest program update to network common folder.", error.Message);
                }

                //
                // if failed, check error message and cancel status to see if we should continue in a loop
                //
                if (!status.Success)
                {
                    // Matched case-insensitively against the marker set in the cancel handler; a
                    // cancel never offers Retry.
                    if (status.Message.ToLower() == "Aborted".ToLower())
                    {
                        if (displayError)
                        {
                            BMessageBox.ShowError("You have cancelled copying the update to netcommon folder.  In order for all users to automatically update " +
                                "you will have to manually copy the latest update to the netcommon folder.");
                        }
                        return new ErrorCode(false, "You have cancelled copying the update to netcommon folder.  " +
                            "In order for all users to automatically update you will have to manually copy the latest update to the netcommon folder.");
                    }

                    // Defaults to No, so the loop only repeats when the user explicitly chooses
                    // Retry in the dialog.
                    DialogResult result = DialogResult.No;
                    if (displayError)
                    {
                        result = BMessageBoxWithDetails.Show(status.Message, "Failed to copy update!", status.Details,
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                    }

                    if (result != DialogResult.Retry)
                    {
                        break;
                    }
                }

            } while (!status.Success);

            // Reached with a failed status only after a break, meaning the user declined to retry
            // or no dialog was shown.
            if (!status.Success)
            {
                if (displayError)
                {
                    BMessageBox.ShowError("Failed to copy update to netcommon folder.  In order for all users to automatically update, " +
                        "please manually copy the latest update to the netcommon folder.");
                }
                return status;
            }

            return new ErrorCode(true);
        }
        
        /// <summary>
        /// Directory counterpart of PerformUpdateFileCopy, with the same retry, cancel and focus
        /// handling. It replaces the whole network directory rather than a single file.
        /// </summary>
        public static ErrorCode PerformUpdateDirectoryCopy(string localDirectory, string netcommonDirectory, bool displayError)
        {
            ErrorCode status = new ErrorCode(false);
            do
            {
                status = new ErrorCode(false);

                //
                // copy the execuable to the netcommon path directory for all users to automatically update themseleves
                //
                try
                {
                    if (localDirectory.Equals(netcommonDirectory, StringComparison.InvariantCultureIgnoreCase))
                    {
                        status = new ErrorCode(true);
                    }
                    else
                    {
                        if (Directory.Exists(netcommonDirectory))
                        {
                            // The recursive delete removes the existing directory with all its
                            // contents, so the copy lands in an empty target and no files from an
                            // older update remain.
                            Directory.Delete(netcommonDirectory, true);
                        }
                        
                        var serverComputer = new ServerComputer();
                        // Same dialog and cancel behaviour as the file copy: a cancel in the shell
                        // dialog raises OperationCanceledException.
                        serverComputer.FileSystem.CopyDirectory(localDirectory, netcommonDirectory,
                            Microsoft.VisualBasic.FileIO.UIOption.AllDialogs,
                            Microsoft.VisualBasic.FileIO.UICancelOption.ThrowException);

                        status = new ErrorCode(true);

                        MainForm mainForm = ControlManager.GetMainForm();
                        if (mainForm != null && mainForm.TopLevelControl != null)
                        {
                            mainForm.TopLevelControl.Select();
                            Control focusedControl = ControlManager.GetFocusedControl();
                            if (focusedControl != null)
                            {
                                focusedControl.Focus();
                                focusedControl.Select();
                            }
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    status = new ErrorCode(false, "Aborted");
                }
                catch (Exception error)
                {
                    status = new ErrorCode(false, "Failed to copy latest program update to network common folder.", error.Message);
                }

                //
                // if failed, check error message and cancel status to see if we should continue in a loop
                //
                if (!status.Success)
                {
                    if (status.Message.ToLower() == "Aborted".ToLower())
                    {
                        if (displayError)
                        {
                            BMessageBox.ShowError("You have cancelled copying the update to netcommon folder.  In order for all users to automatically update " +
                                "you will have to manually copy the latest update to the netcommon folder.");
                        }
                        return new ErrorCode(false, "You have cancelled copying the update to netcommon folder.  " +
                            "In order for all users to automatically update you will have to manually copy the latest update to the netcommon folder.");
                    }

                    DialogResult result = DialogResult.No;
                    if (displayError)
                    {
                        result = BMessageBoxWithDetails.Show(status.Message, "Failed to copy update!", status.Details,
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                    }

                    if (result != DialogResult.Retry)
                    {
                        break;
                    }
                }

            } while (!status.Success);

            if (!status.Success)
            {
                if (displayError)
                {
                    BMessageBox.ShowError("Failed to copy update to netcommon folder.  In order for all users to automatically update, " +
                        "please manually copy the latest update to the netcommon folder.");
                }
                return status;
            }

            return new ErrorCode(true);
        }
        
        /// <summary>
        /// Runs without prompts by passing displayError false, so a failed copy is returned without
        /// a retry dialog. The order matters: common XML first, then the compare, then the copy
        /// only when the local file is newer, then the common XML again so it reflects the setup
        /// now on the network.
        /// </summary>
        public static ErrorCode PerformSilentNetworkUpdate()
        {
            //Get the Main form
            MainForm mainForm = ControlManager.GetMainForm();

            //If the main form indicates not to perform the update then do not perform the copy
            if (mainForm != null && mainForm.CheckShouldSkipCopyingUpdateToNetwork())
            {
                // Skipping is reported through a default ErrorCode before any file is touched.
                return new ErrorCode();
            }

            // Update the common.XML.
            UpdateCommonXML();

            // Both paths come back empty when WebUpdateFilename is unset, and the File.Exists
            // check below then returns early.
            string localSetupFilename = GetLocalSetupFilename();
            string networkSetupFilename = GetNetworkSetupFilename();

            //
            // if the local setup file doesn't exist, there is nothing to copy
            //
            if (!File.Exists(localSetupFilename))
            {
                return new ErrorCode(true);
            }

            ErrorCode status = new ErrorCode(true);

            //
            // compare the setup file versions to see if we should replace the network file with the local file
            //
            SetupCompareResults setupCompareResults;
            // A failure here means a version resource could not be read; it is passed back to the
            // caller unchanged.
            status = CompareSetupVersions(localSetupFilename, networkSetupFilename, out setupCompareResults);
            if (!status.Success)
            {
                return status;
            }

            // LocalIsSame and LocalIsOlder leave the network file alone, so an older local setup
            // never overwrites a newer published one.
            if (setupCompareResults == SetupCompareResults.LocalIsNewer)
            {
                status = PerformUpdateFileCopy(localSetupFilename, networkSetupFilename, false);
                if (!status.Success)
                {
                    return status;
                }
            }

            //
            // Update the common.XML.
            // ........ this has to be after the copy if the program was out of date
            //
            UpdateCommonXML();
            return new ErrorCode();
        }

        /// <summary>
        /// Goes out & reads to make sure our Common XML is up to date
        /// </summary>
        /// <returns></returns>
        public static ErrorCode UpdateCommonXML()
        {
            // The outer catch swallows anything unexpected and returns a default ErrorCode, so
            // callers such as PerformSilentNetworkUpdate carry on regardless.
            try
            {
                // The settings have to be loaded before running this code
                if (ApplicationGlobal.ApplicationSettings == null)
                {
                    return new ErrorCode();
                }

                // The file name embeds the numeric application type. For example, an
                // ApplicationType whose value is 3 gives common3.xml in the common application
                // folder.
                string localCommonXML = ApplicationGlobal.ApplicationSettings.CommonApplicationFolder +
                    "\\common" + (int)ApplicationGlobal.ApplicationConstants.ApplicationType + ".xml";

                // This method only refreshes a common XML that already exists; it never creates
                // the file when it is absent.
                if (!File.Exists(localCommonXML))
                {
                    return new ErrorCode(true);
                }

                // Refreshing the stored common folder is best effort. Any error while loading,
                // resolving or saving settings is ignored and the version update continues.
                try
                {
                    string sCommonFolder = CommonFolderTools.GetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType);
                    if (!string.IsNullOrEmpty(sCommonFolder))
                    {
                        // Settings are reloaded before CommonFolder is assigned, so the save
                        // writes the current stored values plus this one change.
                        BaseSettingsManager.Load(ApplicationGlobal.ApplicationSettings);
                        ApplicationGlobal.ApplicationSettings.CommonFolder = sCommonFolder;
                        BaseSettingsManager.Save(ApplicationGlobal.ApplicationSettings);
                    }
                }
                catch(Exception)
                {
                }

                string networkSetupFilename = GetNetworkSetupFilename();

                FileVersionInfo networkSetupFileVersionInfo = null;
                try
                {
                    if (!string.IsNullOrEmpty(networkSetupFilename) && File.Exists(networkSetupFilename))
                    {
                        networkSetupFileVersionInfo = FileVersionInfo.GetVersionInfo(networkSetupFilename);
                    }
                }
                catch (Exception error)
                {
                    return new ErrorCode(false, "The following error occurred while trying to determine the " +
                        "update file version on the network before replacing it with the local setup: " + error.Message);
                }

                //
                // check to see if the network setup file was found
                //
                if (networkSetupFileVersionInfo == null || networkSetupFileVersionInfo.FileVersion == null || !File.Exists(networkSetupFilename))
                {
                    //No setup file, so nothing to sync, return true
                    return new ErrorCode();
                }

                // A placeholder network setup means nothing real has been published, so the common
                // XML is left unchanged.
                if (networkSetupFileVersionInfo != null && networkSetupFileVersionInfo.FileVersion.Trim() == "1.00.0000")
                {
                    //
                    // check to see if we have the dummy setup file, if so the local is always newer
                    //
                    return new ErrorCode();
                }

                CommonSettings commonSettings;
                try
                {
                    // If the existing file cannot be loaded, fresh default settings are used
                    // instead, and they overwrite the file below.
                    commonSettings = SettingsManager<CommonSettings>.Load(localCommonXML);
                }
                catch
                {
                    //If common.XML doesn't exist, or is messed up, create a new one
                    commonSettings = new CommonSettings();
                }

                //
                //Keep these huge numbers for now.  If the network is updated these numbers will be used to make this computer update itself
                //
                commonSettings.SetVersion(new Version(9999, 999, 999, 999));
                // Stamps the time of this write next to the version, and both are saved together.
                commonSettings.VersionDate = DateTime.Now;

                try
                {
                    SettingsManager<CommonSettings>.Save(commonSettings, localCommonXML);
                }
                catch
                {
                    // A failed save is the only failure reported from this point on, and its
                    // message includes the path.
                    return new ErrorCode(false, "Could not write latest program version to common file (" + localCommonXML + ").");
                }

                return new ErrorCode(true);
            }
            catch (Exception)
            {
                return new ErrorCode();
            }
        }
    }
}
