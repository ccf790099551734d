/*
 * Handles the Help menu and keeps two local help resources in step with a shared common folder and
 * a web server: a single user security settings document and an HTML5 manual unzipped into its own
 * folder. Opening either one first pulls the common copy down if it is dated on a later day, then
 * offers a web download if the local file is still missing, and re-checks the disk afterwards. A
 * download is accepted only above a minimum size. It is then stamped with the server's
 * Last-Modified day and pushed back to the common folder if the local copy is newer. Local paths
 * live under the all-users data Help folder, and every date comparison uses calendar days only.
 * The Quick Search region at the end enables or disables the quick search panel and its menu items
 * together.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using LanbeLia.Security;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Security;
using MelveTor.Tools;
using LanbeLia.Controls.Common;
using MelveTor.Settings;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;
using System.Net;
using System.IO;

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region Help Menu

        /// <summary>
        /// Opens the user security settings document in the default handler. The order matters. The
        /// common-folder refresh runs before the existence check so a newer shared copy is used. A
        /// download is offered only when the file is still absent, and the check is repeated
        /// afterwards because the download can be cancelled or rejected without throwing.
        /// </summary>
        private void userSecuritySettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application types without a settings document stop here, before any folder is
            // created or any network path is touched.
            if (!ProgramHasUserSecuritySettings(ApplicationGlobal.ApplicationConstants.ApplicationType))
            {
                BMessageBox.ShowInformation("The user security settings document is not yet available for this application.");
                return;
            }

            try
            {
                // Becomes true only when the document is on disk, either already present or
                // produced by the download below.
                bool securitySettingsFound = false;

                //Before we try to open the file, let's see if we need to update the local copy
                //from the common folder.
                ReplaceLocalSettingsFileWithNetCommonSettingsFileIfNecessary();

                //Check if the file exists
                string filePath = GetLocalSettingsFileAndPath(true);
                // The path includes the document name, so this tests the file itself rather than
                // its per-application folder.
                if (!File.Exists(filePath))
                {
                    // Only the shared Help root is created here; DoUserSettingsAutoDownload
                    // creates the per-application subfolder beneath it.
                    string helpFolder = Path.Combine(MiscTools.GetAllUsersDataPath(), "Help\\");    //Need this in case we download the document to the folder.

                    if (!Directory.Exists(helpFolder))
                        Directory.CreateDirectory(helpFolder);

                    // Answering No leaves securitySettingsFound false, which leads to the error
                    // message below.
                    DialogResult dr = BMessageBox.Show("A user security settings file could not be found on this machine.  Would you like to download this help document?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        // throwException is false, so a failed request yields a null date instead
                        // of an exception, and the download still goes ahead without a date stamp.
                        DateTime? webDate = GetWebSecuritySettingsLastModifiedDate(GetWebSecurityFileAndPath(), false);
                        // checkSecurity is false here, so the DownloadLatestVersion access check
                        // is skipped when the download is offered from this prompt.
                        DownloadLatestUserSettingsDocument(webDate, false);

                        //Now that we've downloaded the latest user security settings document, check again.
                        if (File.Exists(filePath))
                            securitySettingsFound = true;
                    }
                }
                else
                    securitySettingsFound = true;

                // Reached when the user declined, cancelled the download, or the download was
                // rejected before a file appeared.
                if (!securitySettingsFound)
                {
                    BMessageBox.ShowError("The help document is unavailable at this time.  The program was unable to locate the help file:\n\n" + filePath);
                    return;
                }

                //Call the ProcessStart method to open the file with the default application.  This will
                //normally be IE.
                Process.Start(filePath);
            }
            catch(Exception ex)
            {
                // Any exception from path building, folder creation, the web request or
                // Process.Start is caught here and shown with details instead of escaping the menu
                // handler.
                BMessageBoxWithDetails.Show("Error loading help file.", ex);
            }
        }

        private bool ProgramHasUserSecuritySettings(ApplicationType applicationType)
        {
            // The answer depends only on the application type, so it is the same for every call in
            // a run.
            return ApplicationConstants.HasUserSecuritySettingsDocument(applicationType);
        }

        /// <summary>
        /// Pulls the common-folder settings folder down to the local Help folder only when the
        /// comparison reports the local copy as older. The caller discards the returned ErrorCode,
        /// so a failed comparison or copy leaves the local copy as it is.
        /// </summary>
        private MelveTor.ErrorCode ReplaceLocalSettingsFileWithNetCommonSettingsFileIfNecessary()
        {
            // The out parameter below overwrites this value; it only satisfies definite
            // assignment.
            ProgramUpdateTools.CompareResults compareResult = ProgramUpdateTools.CompareResults.ApplicationIsSame;

            ErrorCode errorCode = new ErrorCode(true);
            errorCode.CombineErrorCode(CompareCommonDirectorySettingsToLocalCopy(out compareResult));
            // ApplicationIsOlder covers two cases: a local file on an earlier day than the common
            // one, and a missing local file while the common one exists. For example, a local copy
            // dated the 3rd against a common copy dated the 5th triggers the copy; the 5th against
            // the 5th does not.
            if (errorCode.Success && compareResult == ProgramUpdateTools.CompareResults.ApplicationIsOlder)
                errorCode.CombineErrorCode(CopyCommonFolderUserSettingsToLocalFolder());

            return errorCode;
        }

        /// <summary>
        /// Classifies the local settings file against the common-folder file. Here "Application" in
        /// the result names means the local copy. Both missing gives Same. Only the common copy
        /// present gives Older, so it is pulled. Only the local copy present gives Newer, so it can
        /// be pushed. Otherwise the calendar days decide, so 09:00 and 17:00 on the same day count
        /// as Same.
        /// </summary>
        private ErrorCode CompareCommonDirectorySettingsToLocalCopy(out ProgramUpdateTools.CompareResults compareResults)
        {
            string localPath = GetLocalSettingsFileAndPath(true);
            string commonPath = GetCommonFolderSettingsFileAndPath(true);

            // Gives the out value a defined result even when an ErrorCode(false) is returned
            // early; callers test Success before reading it.
            compareResults = Tools.ProgramUpdateTools.CompareResults.ApplicationIsSame;

            try
            {
                //Get the last modified time of the update source.
                DateTime? dateAtCommonFolder = null;
                // This inner try reports common-folder access errors, such as an unreachable
                // share, with their own message built from ex.Message alone.
                try
                {
                    // A missing common file leaves the date null instead of raising an error,
                    // which feeds the null cases of the comparison below.
                    if (System.IO.File.Exists(commonPath))
                        dateAtCommonFolder = System.IO.File.GetLastWriteTime(commonPath);
                }
                catch (Exception ex)
                {
                    return new ErrorCode(false, "The following error occurred while comparing the network security settings version to the local version: " + ex.Message);
                }

                // This value is already truncated to midnight, while the common date keeps its
                // time of day until the .Date comparisons below.
                DateTime? applicationDate = GetLocalSettingsLastModifiedDate();

                //Now that we have the date and time of both the installation files and the existing application, check to see what
                //the program should be doing.
                if (!applicationDate.HasValue && !dateAtCommonFolder.HasValue)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsSame;
                else if (!applicationDate.HasValue && dateAtCommonFolder.HasValue)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsOlder;
                else if (!dateAtCommonFolder.HasValue && applicationDate.HasValue)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                else if (applicationDate.Value.Date == dateAtCommonFolder.Value.Date)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsSame;
                else if (applicationDate.Value.Date > dateAtCommonFolder.Value.Date)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                else
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsOlder;
            }
            catch (Exception ex)
            {
                // The outer catch covers reading the local date and the comparison, and attaches
                // full exception details built with the license object.
                return new ErrorCode(false, "An error occurred trying to check if an security settings file update was necessary.", ExceptionTools.GetExceptionDetailsString(ex, ApplicationGlobal.License));
            }

            // Success only means the comparison ran; the verdict is in compareResults.
            return new ErrorCode(true);
        }

        /// <summary>
        /// Returns the path to the folder where the security settings file is stored.  This is the location that
        /// would need to have security settings folder added to it.
        /// </summary>
        public string GetLocalSettingsFileAndPath(bool includeFilename)
        {
            // Builds a relative path such as Help\ABC_UserSettings, where ABC is the application
            // abbreviation, and roots it under the all-users data path at the end.
            string localFolder = string.Format("Help\\{0}", GetSettingsFolderName());
            // Pass false to get the folder; the copy routines use the folder form because they
            // copy whole directories.
            if (includeFilename)
                localFolder += "\\" + ApplicationGlobal.ApplicationConstants.UserSecuritySettingsDocumentName;

            //Return the path to where the file will be after the copy

            return Path.Combine(MiscTools.GetAllUsersDataPath(), localFolder);
        }

        public string GetSettingsFolderName()
        {
            // The local and common paths both end in this name, so the two locations mirror each
            // other's layout.
            return ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType) + "_UserSettings";
        }

        public string GetCommonFolderSettingsFileAndPath(bool includeFileName)
        {
            // The common root comes from the administration settings for the current application
            // type.
            string commonFolder = CommonFolderTools.GetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType);

            // Common layout is root\<full application type string>\<abbreviation>_UserSettings,
            // joined with literal backslashes.
            commonFolder = commonFolder + "\\" + ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType) + "\\" + GetSettingsFolderName();
            if (includeFileName)
                commonFolder += "\\" + ApplicationGlobal.ApplicationConstants.UserSecuritySettingsDocumentName;

            return commonFolder;
        }

        /// <summary>
        /// Returns the local settings file's write time truncated to midnight, or null when the
        /// file does not exist. The truncation keeps it comparable by day with the web and common
        /// dates.
        /// </summary>
        private DateTime? GetLocalSettingsLastModifiedDate()
        {
            DateTime? modDate = null;

            string localManualFilename = GetLocalSettingsFileAndPath(true);
            if (File.Exists(localManualFilename))
                modDate = File.GetLastWriteTime(localManualFilename);

            // Truncating to the date makes two writes on the same day compare equal.
            if (modDate.HasValue)
                return modDate.Value.Date;
            else
                return modDate;
        }

        /// <summary>
        /// When checkSecurity is true and HasAccess refuses, the method returns without downloading
        /// and without any message of its own.
        /// </summary>
        private void DownloadLatestUserSettingsDocument(DateTime? webDate, bool checkSecurity)
        {
            //Check security
            if (checkSecurity && !SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion, true))
                return;

            DoUserSettingsAutoDownload(webDate);
        }

        /// <summary>
        /// Returns the server's Last-Modified day for the web document, or null. Null results when
        /// the request fails, when the header is absent (its null value makes ToString throw, which
        /// is caught), or when the header cannot be parsed. A caught error is rethrown only when
        /// throwException is true; every caller in this file passes false.
        /// </summary>
        private DateTime? GetWebSecuritySettingsLastModifiedDate(string webUpdateFileAndPath, bool throwException)
        {
            DateTime? modDate = null;

            //Get last modified date on Website
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(webUpdateFileAndPath);
                // Sends the current Windows user's default credentials with the request.
                request.Credentials = CredentialCache.DefaultCredentials;
                // The using block disposes the response, and with it the connection, as soon as
                // the header has been read.
                using (WebResponse response = request.GetResponse())
                {
                    DateTime webLastModified = DateTime.MinValue;
                    string webLastMod = response.Headers["Last-Modified"].ToString();

                    // The return value is ignored. A failed parse leaves MinValue, which the next
                    // check treats as no date.
                    DateTime.TryParse(webLastMod, out webLastModified);
                    if (webLastModified != DateTime.MinValue)
                        modDate = webLastModified;
                }
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
            }

            // Only the day part is kept, matching the truncated local dates it is compared with.
            if (modDate.HasValue)
                return modDate.Value.Date;
            else
                return modDate;
        }

        /// <summary>
        /// Gets the web path and filename for the administration security settings document.  This is the file that
        /// is downloaded when the Security Settings is requested under the source code file documents menu.
        /// </summary>
        public string GetWebSecurityFileAndPath()
        {
            // The document name is appended to a fixed web folder. The same name is used locally,
            // so the downloaded file lands at the path the menu handler opens.
            return "http://update.fabrikam.example/Support/manuals/securitydocs/" + ApplicationGlobal.ApplicationConstants.UserSecuritySettingsDocumentName;
        }

        /// <summary>
        /// Downloads the settings document through the WebDownload dialog into the local Help
        /// folder, then validates it, stamps its date and offers it to the common folder.
        /// Validation comes first, and each failed check returns early, so a missing or undersized
        /// file is never stamped or pushed.
        /// </summary>
        public void DoUserSettingsAutoDownload(DateTime? webDate)
        {
            string webFile = GetWebSecurityFileAndPath();

            string localFile = GetLocalSettingsFileAndPath(true);

            //Make sure the destination folder exists!  Need to make sure we create the packages folder too.
            string destFolderPath = Path.GetDirectoryName(localFile);
            // CreateDirectory also creates any missing parents, so the Help root and the
            // per-application folder are made in one call.
            if (!Directory.Exists(destFolderPath))
                Directory.CreateDirectory(destFolderPath);

            // The final constructor argument is true here and false for the manual download.
            using (WebDownload webDownload = new WebDownload(webFile, localFile, "http://update.fabrikam.example/Support/updates/dotnet/", true))
            {
                webDownload.ShowDialog();

                // A cancelled download skips every check below, leaving whatever is already on
                // disk.
                if (webDownload.cancelled)
                    return;

                webDownload.Close();
                // Lets pending window messages be processed after the dialog closes and before any
                // message box is shown.
                System.Windows.Forms.Application.DoEvents();

                // The path tested is the exact file the menu handler opens.
                if (!File.Exists(localFile))
                {
                    BMessageBox.Show("Failed downloading the security settings document for this program. Please contact Fabrikam Systems for further assistance.\n\nUnable to locate the file:\n" + localFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Files under 100000 bytes are treated as failed downloads. For example, a
                // 2,000-byte file is reported as an error, while a 250,000-byte file passes.
                if( new System.IO.FileInfo(localFile).Length < 100000)
                {
                    BMessageBox.Show("Failed downloading the security settings document for this program. Please contact Fabrikam Systems for further assistance.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                try
                {
                    // Stamps the download with the server's day, so later day comparisons reflect
                    // the web version's age instead of the download time. With a null webDate, the
                    // download time stays as the write time.
                    if (webDate.HasValue)
                        Directory.SetLastWriteTime(localFile, webDate.Value);

                    // Runs after stamping so the comparison sees the new date. The returned
                    // ErrorCode is discarded.
                    ReplaceCommonFolderSecuritySettingsWithLocalSecuritySettingsIfNecessary();
                }
                catch (Exception ex)
                {
                    // Only exceptions from stamping land here; the comparison catches its own
                    // errors and returns them as an ErrorCode.
                    BMessageBoxWithDetails.ShowError("Failed downloading program security settings document - Please contact Fabrikam Systems for further assistance.", ex);
                }
            }
        }

        private ErrorCode ReplaceCommonFolderSecuritySettingsWithLocalSecuritySettingsIfNecessary()
        {
            // Overwritten by the out parameter below.
            ProgramUpdateTools.CompareResults compareResult = ProgramUpdateTools.CompareResults.ApplicationIsSame;

            ErrorCode errorCode = new ErrorCode(true);
            errorCode.CombineErrorCode(CompareCommonDirectorySettingsToLocalCopy(out compareResult));
            // Pushes only on ApplicationIsNewer, which means a local copy on a later day or no
            // common copy at all; Same and Older leave the common folder untouched.
            if (errorCode.Success && compareResult == ProgramUpdateTools.CompareResults.ApplicationIsNewer)
                errorCode.CombineErrorCode(CopyLocalSettingsDocumentToCommonFolder());

            return errorCode;
        }

        private ErrorCode CopyLocalSettingsDocumentToCommonFolder()
        {
            // Both paths are folder forms, so the whole local settings folder is copied over the
            // common one.
            string sourceRoot = GetLocalSettingsFileAndPath(false);
            string destinationRoot = GetCommonFolderSettingsFileAndPath(false);

            //Now try and perform the actual directory copy
            return ProgramUpdateTools.PerformUpdateDirectoryCopy(sourceRoot, destinationRoot, false);
        }

        private ErrorCode CopyCommonFolderUserSettingsToLocalFolder()
        {
            // sourcePath holds the local folder and destPath the common one. The call passes them
            // the other way round, so the copy runs from the common folder to the local folder.
            string sourcePath = GetLocalSettingsFileAndPath(false);
            string destPath = GetCommonFolderSettingsFileAndPath(false);

            return ProgramUpdateTools.PerformUpdateDirectoryCopy(destPath, sourcePath, false);
        }

        private void keyboardShortcutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A fixed PDF under Program Files\Common Files. Unlike the other documents it has
                // no download or common-folder step, so a missing file only produces the error
                // below.
                string filePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Common Files\\Fabrikam Systems\\KeyboardShortcuts.pdf");

                if (!File.Exists(filePath))
                {
                    BMessageBox.Show("The document: '" + filePath + "' could not be found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Call the ProcessStart method to open the file with the default application.  This will
                //normally be IE.
                Process.Start(filePath);
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.Show("Error loading the keyboard shortcut file.", ex);
            }
        }

        private void fAQToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the FAQ entry passes true, which opens the manual at its FAQ anchor.
            DoOpenProgramManual(true);
        }

        private void searchProgramManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Behaves the same as the Manual entry; the manual opens at its start page.
            DoOpenProgramManual();
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoOpenProgramManual();
        }

        /// <summary>
        /// Opens the local HTML5 manual using the same refresh, prompt and recheck sequence as the
        /// settings document. The differences are that the manual is a folder unpacked from a zip,
        /// and the path opened is the ProgramManualName file inside that folder.
        /// </summary>
        private void DoOpenProgramManual(bool beginAtFaq = false)
        {
            if (!ApplicationGlobal.ApplicationConstants.HasManual)
            {
                BMessageBox.ShowInformation("The manual is not yet available for this application.");
                return;
            }

            try
            {
                bool manualFound = false;

                //Before we try to open the file, let's see if we need to update the local copy
                //from the common folder.
                ReplaceLocalManualWithNetCommonManualIfNecessary();

                //Check if the file exists
                string filePath = GetLocalManualFileAndPath(true);
                // The path includes ProgramManualName, so this tests the start page inside the
                // unpacked folder, not just the folder.
                if (!File.Exists(filePath))
                {
                    // Only the Help root is created here; the manual folder is created during
                    // download and extraction.
                    string helpFolder = Path.Combine(MiscTools.GetAllUsersDataPath(), "Help\\");    //Need this in case we download the manual to the folder.

                    if (!Directory.Exists(helpFolder))
                        Directory.CreateDirectory(helpFolder);

                    DialogResult dr = BMessageBox.Show("A manual could not be found on this machine.  Would you like to download this manual?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The URL points at the zip archive, so the date returned is the archive's
                        // Last-Modified day.
                        DateTime? webDate = GetWebProgramManualLastModifiedDate(GetWebUpdateFileAndPath(), false);
                        // checkSecurity is false on this prompt path, as with the settings
                        // document.
                        DownloadLatestManual(webDate, false);

                        //Now that we've downloaded the latest manual, check again.
                        if (File.Exists(filePath))
                            manualFound = true;
                    }
                }
                else
                    manualFound = true;

                // Also reached when the zip downloaded but extraction produced no
                // ProgramManualName file.
                if (!manualFound)
                {
                    BMessageBox.ShowError("The manual is unavailable at this time.  The program was unable to locate the help file:\n\n" + filePath);
                    return;
                }

                // The FAQ variant appends a fragment to the local path and launches a specific
                // browser executable with the path as its argument, instead of shell-opening it.
                if (beginAtFaq)
                {
                    filePath = filePath + "#faq.htm";
                    // Unescaping turns percent sequences into their characters, for example "%20"
                    // into a space, before the path is passed on.
                    filePath = System.Uri.UnescapeDataString(filePath);

                    // Quotes inside the path are removed, then the whole path is wrapped in one
                    // pair of quotes so a path with spaces reaches the browser as one argument.
                    Process.Start("iexplore.exe", "\"" + filePath.Replace("\"", string.Empty) + "\"");
                }
                else
                {
                    //Call the ProcessStart method to open the file with the default application.  This will
                    //normally be IE.
                    Process.Start(filePath);
                }
            }
            catch (Exception ex)
            {
                // Catches errors from the refresh, download, extraction and launch steps alike.
                BMessageBoxWithDetails.Show("Error loading help file.", ex);
            }
        }

        /// <summary>
        /// Explicit manual download. It runs with the security check enabled. A confirmation is
        /// asked only when both dates are known and the local day is on or after the web day; if
        /// either date is unknown, it downloads without asking.
        /// </summary>
        private void tspDownloadManual_Click(object sender, EventArgs e)
        {
            if (!ApplicationGlobal.ApplicationConstants.HasManual)
            {
                BMessageBox.ShowInformation("The manual is not yet available for this application.");
                return;
            }
            try
            {
                // Defaults to downloading; only a non-Yes answer to the confirmation clears it.
                bool forceDownload = true;

                DateTime? webDate = GetWebProgramManualLastModifiedDate(GetWebUpdateFileAndPath(), false); //To do the compare from IIS can't throw error
                DateTime? localDate = GetLocalManualLastModifiedDate();

                // For example, a local day equal to the web day, or later, prompts the user; a
                // local day earlier than the web day downloads at once.
                if (localDate.HasValue && webDate.HasValue &&   //If we have dates to compare, and the local copy is current, ask for confirmation
                    localDate.Value.Date >= webDate.Value.Date)
                {
                    DialogResult dr = BMessageBox.Show("You have the latest version of the program manual.  Would you like to proceed anyway?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != System.Windows.Forms.DialogResult.Yes)
                        forceDownload = false;
                }

                if (forceDownload)
                    DownloadLatestManual(webDate, true);
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.Show("An error was encountered while obtaining the web version of the program manual", "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same gate as the settings document download: a refused access check returns silently.
        /// </summary>
        private void DownloadLatestManual(DateTime? webDate, bool checkSecurity)
        {
            //Check security
            if (checkSecurity && !SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion, true))
                return;

            DoProgramManualAutoDownload(webDate);
        }

        /// <summary>
        /// Same logic as the settings date lookup, applied to the manual's zip URL: day-only, or
        /// null on a failed request, a missing header or an unparsable header.
        /// </summary>
        private DateTime? GetWebProgramManualLastModifiedDate(string webUpdateFileAndPath, bool throwException)
        {
            DateTime? modDate = null;

            //Get last modified date on Website
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(webUpdateFileAndPath);
                request.Credentials = CredentialCache.DefaultCredentials;
                using (WebResponse response = request.GetResponse())
                {
                    DateTime webLastModified = DateTime.MinValue;
                    // A missing header makes ToString throw; the catch below turns that into a
                    // null date.
                    string webLastMod = response.Headers["Last-Modified"].ToString();

                    DateTime.TryParse(webLastMod, out webLastModified);
                    if (webLastModified != DateTime.MinValue)
                        modDate = webLastModified;
                }
            }
            catch (Exception ex)
            {
                if (throwException)
                    throw ex;
            }

            if (modDate.HasValue)
                return modDate.Value.Date;
            else
                return modDate;
        }

        /// <summary>
        /// The date comes from the ProgramManualName file inside the unpacked folder, truncated to
        /// midnight, or null when that file is absent.
        /// </summary>
        private DateTime? GetLocalManualLastModifiedDate()
        {
            DateTime? modDate = null;

            string localManualFilename = GetLocalManualFileAndPath(true);
            if (File.Exists(localManualFilename))
                modDate = File.GetLastWriteTime(localManualFilename);

            if (modDate.HasValue)
                return modDate.Value.Date;
            else
                return modDate;
        }

        public string GetLocalManualFileAndPath(bool includeFilename)
        {
            // Builds Help\<abbreviation>_html5; passing true appends the start-page file name.
            string localFolder = string.Format("Help\\{0}", GetManualFolderName());
            if (includeFilename)
                localFolder += "\\" + ApplicationGlobal.ApplicationConstants.ProgramManualName;

            //Return the path to where the file will be after the copy

            return Path.Combine(MiscTools.GetAllUsersDataPath(), localFolder);
        }

        public string GetManualFolderName()
        {
            // This suffix names both the local folder and the web zip, which ties the two
            // together.
            return ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType) + "_html5";
        }

        public string GetWebUpdateFileAndPath()
        {
            // Web layout is manuals/<abbreviation>/H5/<folder name>.zip, so the archive's base
            // name matches the local folder name.
            return "http://update.fabrikam.example/Support/manuals/" + ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType) + "/H5/" + GetManualFolderName() + ".zip";
        }

        public string GetCommonFolderManualFileAndPath()
        {
            // The common root comes from the administration settings, as for the settings
            // document.
            string commonFolder = CommonFolderTools.GetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType);

            // Always returns a folder; unlike the settings variant it has no file-name option.
            return commonFolder + "\\" + ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType) + "\\" + GetManualFolderName();
        }

        /// <summary>
        /// Downloads the manual zip beside its target folder, validates it, extracts it into the
        /// folder, stamps the folder date, offers the folder to the common location and deletes the
        /// zip. Extraction runs outside the try below, so a corrupt archive throws to the menu
        /// handler's catch and the zip is kept.
        /// </summary>
        public void DoProgramManualAutoDownload(DateTime? webDate)
        {
            string webFile = GetWebUpdateFileAndPath();

            // For example, ...\Help\ABC_html5 is the folder and ...\Help\ABC_html5.zip is the
            // archive beside it.
            string localFile = GetLocalManualFileAndPath(false);    //This is the unzipped folder, not the zip file.

            //This is the zip file
            string localFileTemp = localFile + ".zip";

            //Make sure the destination folder exists!  Need to make sure we create the packages folder too.
            string destFolderPath = Path.GetDirectoryName(localFileTemp);
            if (!Directory.Exists(destFolderPath))
                Directory.CreateDirectory(destFolderPath);

            // The folder path is passed to WebDownload, while the existence and size checks below
            // test the .zip path.
            using (WebDownload webDownload = new WebDownload(webFile, localFile, "http://update.fabrikam.example/Support/updates/dotnet/", false))
            {
                webDownload.ShowDialog();

                if (webDownload.cancelled)
                    return;

                webDownload.Close();
                System.Windows.Forms.Application.DoEvents();

                // The message names the folder path, while the test is against the zip.
                if (!File.Exists(localFileTemp))
                {
                    BMessageBox.Show("Failed downloading the manual for this program. Please contact Fabrikam Systems for further assistance.\n\nUnable to locate the file:\n" + localFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Uses the same 100000-byte minimum as the settings document.
                if (new System.IO.FileInfo(localFileTemp).Length < 100000)
                {
                    BMessageBox.Show("Failed downloading the manual for this program. Please contact Fabrikam Systems for further assistance.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                // Extraction overwrites files in the local manual folder before its date is
                // stamped.
                UnzipProgramManual(localFileTemp);

                try
                {
                    if (webDate.HasValue)
                        Directory.SetLastWriteTime(localFile, webDate.Value);

                    ReplaceCommonFolderManualWithLocalManualIfNecessary();

                    // The zip is deleted only after stamping and the push succeed; if either
                    // throws, the archive stays on disk.
                    File.Delete(localFileTemp);
                }
                catch (Exception ex)
                {
                    BMessageBoxWithDetails.ShowError("Failed downloading program manual - Please contact Fabrikam Systems for further assistance.", ex);
                }
                
            }
        }

        /// <summary>
        /// Unzips the downloaded program manual into the correct directory.
        /// </summary>
        private void UnzipProgramManual(string programManualZipFile)
        {
            // Entries are extracted under this folder; it is created if missing.
            string localPath = GetLocalManualFileAndPath(false);

            //Make sure the destination folder exists!  Need to make sure we create the packages folder too.
            if (!Directory.Exists(localPath))
                Directory.CreateDirectory(localPath);

            // Adds a trailing separator so the prefix test below matches only this folder and not
            // a sibling that shares its name as a prefix, such as ABC_html5x.
            string basePath = Path.GetFullPath(localPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            // Declared outside the try so the finally block can close it.
            ICSharpCode.SharpZipLib.Zip.ZipFile zip = null;
            try
            {
                // The FileStream is not in a using block; it is closed through the ZipFile once
                // IsStreamOwner is set in the finally block.
                FileStream fs = File.OpenRead(programManualZipFile);
                zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(fs);
                foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry in zip)
                {
                    // Folders are created from each file's own path below, so directory entries
                    // carry no information that is needed.
                    if (!zipEntry.IsFile)
                    {
                        // Ignore directories
                        continue;
                    }

                    // GetFullPath resolves ".." segments in the entry name. For example, with base
                    // C:\Data\Help\ABC_html5\, the entry ../x.htm resolves to C:\Data\Help\x.htm.
                    string destFile = Path.GetFullPath(Path.Combine(localPath, zipEntry.Name));
                    // Such a resolved path lacks the base prefix and is skipped. The comparison
                    // ignores case, matching Windows paths.
                    if (!destFile.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    {
                        // Ignore entries that would land outside the manual folder
                        continue;
                    }

                    // Scratch buffer used by StreamUtils.Copy to move this entry's bytes in
                    // chunks.
                    byte[] buffer = new byte[4096];     // 4K is optimum
                    Stream zipStream = zip.GetInputStream(zipEntry);

                    // Entries in subfolders get their own directories created from this path.
                    string destDir = Path.GetDirectoryName(destFile);

                    // Create file directory.
                    if (destDir.Length > 0)
                        System.IO.Directory.CreateDirectory(destDir);

                    // File.Create overwrites existing files, so re-extraction replaces older
                    // pages; files that are absent from the new archive stay in the folder.
                    using (FileStream streamWriter = File.Create(destFile))
                    {
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }

            }
            finally
            {
                if (zip != null)
                {
                    // Set before Close so that closing the ZipFile also closes the FileStream
                    // opened above.
                    zip.IsStreamOwner = true;
                    zip.Close();
                }
            }
        }

        private ErrorCode CopyLocalManualToCommonFolder()
        {
            // Copies the whole local manual folder over the common manual folder.
            string sourceRoot = GetLocalManualFileAndPath(false);
            string destinationRoot = GetCommonFolderManualFileAndPath();

            //Now try and perform the actual directory copy
            return ProgramUpdateTools.PerformUpdateDirectoryCopy(sourceRoot, destinationRoot, false);
        }

        private ErrorCode CopyCommonFolderManualToLocalFolder()
        {
            // As in the settings variant, the arguments are passed swapped, so the copy runs from
            // the common folder to the local folder.
            string sourcePath = GetLocalManualFileAndPath(false);
            string destPath = GetCommonFolderManualFileAndPath();

            return ProgramUpdateTools.PerformUpdateDirectoryCopy(destPath, sourcePath, false);
        }

        private ErrorCode ReplaceLocalManualWithNetCommonManualIfNecessary()
        {
            ProgramUpdateTools.CompareResults compareResult = ProgramUpdateTools.CompareResults.ApplicationIsSame;

            ErrorCode errorCode = new ErrorCode(true);
            errorCode.CombineErrorCode(CompareCommonDirectoryManualToLocalCopy(out compareResult));
            // Pulls only when the local manual is missing or dated on an earlier day than the
            // common folder.
            if (errorCode.Success && compareResult == ProgramUpdateTools.CompareResults.ApplicationIsOlder)
                errorCode.CombineErrorCode(CopyCommonFolderManualToLocalFolder());

            return errorCode;
        }

        private ErrorCode ReplaceCommonFolderManualWithLocalManualIfNecessary()
        {
            ProgramUpdateTools.CompareResults compareResult = ProgramUpdateTools.CompareResults.ApplicationIsSame;

            ErrorCode errorCode = new ErrorCode(true);
            errorCode.CombineErrorCode(CompareCommonDirectoryManualToLocalCopy(out compareResult));
            // Pushes only when the local manual is on a later day or no common folder exists.
            if (errorCode.Success && compareResult == ProgramUpdateTools.CompareResults.ApplicationIsNewer)
                errorCode.CombineErrorCode(CopyLocalManualToCommonFolder());

            return errorCode;
        }

        /// <summary>
        /// Same verdict table as the settings comparison. Here the common date is the common manual
        /// folder's write time, while the local date is the start-page file's write time inside the
        /// local folder; both are compared by day.
        /// </summary>
        private ErrorCode CompareCommonDirectoryManualToLocalCopy(out ProgramUpdateTools.CompareResults compareResults)
        {
            string localPath = GetLocalManualFileAndPath(false);
            string commonPath = GetCommonFolderManualFileAndPath();

            compareResults = Tools.ProgramUpdateTools.CompareResults.ApplicationIsSame;

            try
            {
                //Get the last modified time of the update source.
                DateTime? dateAtCommonFolder = null;
                try
                {
                    // The common manual is a folder, so its existence and date are read from the
                    // directory itself.
                    if (System.IO.Directory.Exists(commonPath))
                        dateAtCommonFolder = System.IO.Directory.GetLastWriteTime(commonPath);
                }
                catch (Exception ex)
                {
                    // Common-folder access errors get their own message built from ex.Message
                    // alone.
                    return new ErrorCode(false, "The following error occurred while comparing the network manual version to the local version: " + ex.Message);
                }

                DateTime? applicationDate = GetLocalManualLastModifiedDate();

                //Now that we have the date and time of both the installation files and the existing application, check to see what
                //the program should be doing.
                if (!applicationDate.HasValue && !dateAtCommonFolder.HasValue)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsSame;
                else if (!applicationDate.HasValue && dateAtCommonFolder.HasValue)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsOlder;
                else if (!dateAtCommonFolder.HasValue && applicationDate.HasValue)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                else if (applicationDate.Value.Date == dateAtCommonFolder.Value.Date)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsSame;
                else if (applicationDate.Value.Date > dateAtCommonFolder.Value.Date)
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsNewer;
                else
                    compareResults = ProgramUpdateTools.CompareResults.ApplicationIsOlder;
            }
            catch (Exception ex)
            {
                // Covers reading the local date and the comparison, with full exception details
                // attached.
                return new ErrorCode(false, "An error occurred trying to check if an progam manual update was necessary.", ExceptionTools.GetExceptionDetailsString(ex, ApplicationGlobal.License));
            }

            return new ErrorCode(true);
        }

        #endregion

        #region Quick Search

        /// <summary>
        /// Enables or disables the quick search header panel, its layout and every item in
        /// QuickSearchMenuItems as one unit.
        /// </summary>
        public bool QuickSearchEnabled 
        {
            get { return _QuickSearchEnabled; }
            set
            {
                // Setting the current value returns early, so controls changed individually
                // elsewhere are not brought back in line by it.
                if (_QuickSearchEnabled == value)
                    return;

                _QuickSearchEnabled = value;

                panelQuickSearchHeader.Enabled = value;
                tableLayoutQuickSearch.Enabled = value;

                // Each menu item follows the same flag as the panels.
                foreach(ToolStripItem item in QuickSearchMenuItems)
                    item.Enabled = value;
            }
        }

        public string QuickSearchHeaderText
        {
            // The label is the only store for this text; there is no separate field.
            get { return lbQuickSearchHeaderText.Text; }
            set
            {
                // An unchanged value skips the assignment to the label.
                if (lbQuickSearchHeaderText.Text == value)
                    return;

                lbQuickSearchHeaderText.Text = value;
            }
        }

        #endregion
    }
}
