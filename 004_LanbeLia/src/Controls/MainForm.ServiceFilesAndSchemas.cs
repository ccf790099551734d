/*
 * Publishes the service assemblies and a license file to wherever the administration settings say
 * they should live, and handles the database checks that surround program linking. CopyISFiles
 * either hands off to CopyISFilesToDatabase, which replaces this application's rows in the
 * DLLsForRealTimeService table, or copies the files into a per-application folder under the common
 * DLL folder. Both paths first add a license file through AddLicenseToCopyFilesList and copy
 * nothing unless the local key assembly's version is newer than the stored one. The schema prompt
 * methods ask the user, run the matching _Startup change and report the outcome.
 * ShowApplicationLinkingDialog, VerifySharedDatabaseConnections, OnProgramLinkSetModified and
 * CheckForAuxilliarySchemaChanges run in that order after the shared group dialog closes, and they
 * can reset the current shared database group to none and save the settings.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

using LanbeLia;
using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.DataSets;
using MelveTor.ProgramLinking;
using MelveTor.SharedDataBaseGroups;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.Tools;
#endregion


namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, Interfaces.IMainForm
    {
        /// <summary>
        /// Replaces this application's rows in DLLsForRealTimeService with the current file set,
        /// unless the stored key-file version is equal or newer. A skip and a completed copy both
        /// return ErrorCode(true). Failures in the version check or in the copy come back as a
        /// failed ErrorCode with exception details and are not thrown.
        /// </summary>
        private ErrorCode CopyISFilesToDatabase()
        {
            //Get files to copy
            List<string> files = _Startup.GetInternetServicesAssembliesToCopy();
            try
            {
                // The list is changed in place, so the license file added here is also stored as a
                // row below.
                AddLicenseToCopyFilesList(files);
                // This provider only delimits names in the version query; the delete further down
                // uses the open connection's own provider.
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.AdministrationSettings.DbInfo.DBType);

                string keyfile = _Startup.GetInternetServicesAssemblyKeyFileLocation();
                string keyFileName = Path.GetFileName(keyfile);

                //Looks in the DB to see if its has a more up-to-date copy of the key file
                AssemblyName asmName = AssemblyName.GetAssemblyName(keyfile);
                string asmVersion = asmName.Version.ToString(4);
                // Reads the stored versionNumber of the row that matches both this application
                // type and the key file's bare name.
                string cmdText = "Select " + provider.DelimitColumn("DLLsForRealTimeService", "versionNumber");
                cmdText += " FROM " + provider.DelimitTable("DLLsForRealTimeService");
                cmdText += " WHERE " + provider.DelimitEqual("DLLsForRealTimeService", "application", (int) ApplicationGlobal.ApplicationConstants.ApplicationType);
                cmdText += " AND " + provider.DelimitEqual("DLLsForRealTimeService", "fileName", keyFileName);
                string dbKeyFileVersion = DataTools.ExecuteScalar(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, cmdText).ToType<string>();

                // A missing or blank stored version is treated as having no stored copy, so the
                // copy goes ahead.
                if (!dbKeyFileVersion.IsNullOrEmpty())
                {
                    // new Version throws on a malformed stored string; the catch below turns that
                    // into a failed ErrorCode, so nothing gets copied.
                    Version keyFileDbVersion = new Version(dbKeyFileVersion);
                    if (asmName.Version.CompareTo(keyFileDbVersion) <= 0)
                    {
                        return new ErrorCode(true);
                    }
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to obtain the key file version information for copying BS&A Online files.", ExceptionTools.GetExceptionDetailsString(e, ApplicationGlobal.License));
            }

            //Copy the files
            try
            {
                // Appends a connect timeout of 9999 seconds to the administration connection
                // string.
                string conStr = ApplicationGlobal.AdministrationSettings.DbInfo.ConnectionString + "; Connect Timeout=9999";
                using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo.DBType, conStr))
                {
                    conn.Open();
                    // The delete and every insert share this transaction and Commit runs only
                    // after the last insert. If any step throws, the commit is skipped and the old
                    // rows are not removed for good.
                    IDbTransaction trans = conn.BeginTransaction();

                    //Delete old contents from table
                    string cmdText = "DELETE FROM " + conn.Provider.DelimitTable("DLLsForRealTimeService");
                    // Only rows for the current application type are deleted; rows that belong to
                    // other applications stay in the table.
                    cmdText += " WHERE " + conn.Provider.DelimitEqual("DLLsForRealTimeService", "application", (int)ApplicationGlobal.ApplicationConstants.ApplicationType);
                    DataTools.ExecuteNonQuery(conn, trans, cmdText);

                    DLLsForRealTimeServiceDataSet ds = new DLLsForRealTimeServiceDataSet();
                    // Every row in this batch gets the same lastUpdateTime.
                    DateTime updateTime = DateTime.Now;            //Add the files to the dataset
                    foreach (string fileName in files)
                    {
                        // Non-DLL files, such as a license .DAT, and DLLs whose assembly name
                        // can't be read are stored with version 0.0.0.0. The empty catch keeps
                        // that default instead of failing the whole copy.
                        Version dllVersion = new Version( "0.0.0.0");
                        if (Path.GetExtension(fileName).ToLower() == ".dll")
                        {
                            try
                            {
                                AssemblyName asmName = AssemblyName.GetAssemblyName(fileName);
                                dllVersion = asmName.Version;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        DLLsForRealTimeServiceDataSet.DLLsForRealTimeServiceRow row = ds.DLLsForRealTimeService.NewDLLsForRealTimeServiceRow();
                        row.application = (int)ApplicationGlobal.ApplicationConstants.ApplicationType;
                        // Each file is read whole into memory. A file that is missing or locked
                        // throws, and that aborts the whole batch through the outer catch.
                        row.fileContents = File.ReadAllBytes(fileName);
                        row.fileName = Path.GetFileName(fileName);
                        row.lastUpdateTime = updateTime;
                        row.versionNumber = dllVersion.ToString();
                        ds.DLLsForRealTimeService.AddDLLsForRealTimeServiceRow(row);
                    }

                    //Insert the files into the database
                    SqlConnection sqlConn = conn.GetNativeConnectionObject<SqlConnection>();
                    // The rows are inserted with parameterised SqlCommands on the native
                    // connection. Casting trans to SqlTransaction puts each insert in the same
                    // transaction as the delete.
                    foreach (DLLsForRealTimeServiceDataSet.DLLsForRealTimeServiceRow row in ds.DLLsForRealTimeService)
                    {
                        string cmdText2 = "INSERT INTO DLLsForRealTimeService (application, fileName, lastUpdateTime, versionNumber, fileContents ) ";
                        cmdText2 += "VALUES ( @application, @fileName, @lastUpdateTime, @versionNumber, @fileContents ) ";
                        using (SqlCommand sqlCmd = new SqlCommand(cmdText2, sqlConn, trans as SqlTransaction))
                        {
                            sqlCmd.Parameters.Add("@application", SqlDbType.VarChar).Value = row.application;
                            sqlCmd.Parameters.Add("@fileName", SqlDbType.Text).Value = row.fileName;
                            sqlCmd.Parameters.Add("@lastUpdateTime", SqlDbType.DateTime).Value = row.lastUpdateTime;
                            sqlCmd.Parameters.Add("@versionNumber", SqlDbType.VarChar).Value = row.versionNumber;
                            // The Image parameter is sized to the file's byte length so the binary
                            // contents are sent whole.
                            sqlCmd.Parameters.Add("@fileContents", SqlDbType.Image, row.fileContents.Length).Value = row.fileContents;
                            sqlCmd.ExecuteNonQuery();
                        }
                    }
                    trans.Commit();
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to insert the IS DLL files into the administration database.", ExceptionTools.GetExceptionDetailsString(e, ApplicationGlobal.License));
            }
            return new ErrorCode(true);
        }

        /// <summary>
        /// Returns the result of CopyISFilesToDatabase when the administration settings store the
        /// DLLs in the database. With no common DLL folder set it returns success without copying.
        /// Otherwise it ensures the target folders exist, compares key-file versions, moves the key
        /// file to the end of the list and copies, either in the background or inline.
        /// </summary>
        private ErrorCode CopyISFiles()
        {
            // Collects folder-creation failures; if none were recorded it is returned as-is on the
            // skip and background paths.
            ErrorCode errors = new ErrorCode();
            if (ApplicationGlobal.AdministrationSettings.StoreISDLLsInAdminDatabase)
            {
                return CopyISFilesToDatabase();
            }

            if (String.IsNullOrEmpty(ApplicationGlobal.AdministrationSettings.CommonDLLFolder))
            {
                return new ErrorCode(true);
            }

            string applicationTypeName;
            string fullOnlineLocation;
            Version dllVersion;
            DirectoryInfo onlineDirectory;
            // Creates the common folder when it is missing. A failure is recorded in errors
            // instead of being thrown.
            if (!String.IsNullOrEmpty(ApplicationGlobal.AdministrationSettings.CommonDLLFolder))
            {
                onlineDirectory = new DirectoryInfo(ApplicationGlobal.AdministrationSettings.CommonDLLFolder);
                if (!onlineDirectory.Exists)
                {
                    try
                    {
                        onlineDirectory.Create();
                    }
                    catch (Exception e)
                    {
                        errors.CombineErrorCode(new ErrorCode(false, "Failed to create common dll folders:\n\n" + ExceptionTools.GetExceptionDetailsString(e, ApplicationGlobal.License)));
                    }
                }
            }

            applicationTypeName = ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType);
            fullOnlineLocation = ApplicationGlobal.AdministrationSettings.CommonDLLFolder;
            // The application type name is appended unless the folder path already contains it
            // anywhere, as a case-sensitive substring. For a folder "\\srv\dlls" and the name
            // "AppX" the target becomes "\\srv\dlls\AppX"; "\\srv\dlls\AppX\bin" is used
            // unchanged.
            if (!fullOnlineLocation.Contains(applicationTypeName))
            {
                fullOnlineLocation = Path.Combine(fullOnlineLocation, applicationTypeName);
            }

            if (!String.IsNullOrEmpty(fullOnlineLocation))
            {
                onlineDirectory = new DirectoryInfo(fullOnlineLocation);
                if (!onlineDirectory.Exists)
                {
                    try
                    {
                        onlineDirectory.Create();
                    }
                    catch (Exception e)
                    {
                        errors.CombineErrorCode(new ErrorCode(false, "Failed to create common dll folders:\n\n" + ExceptionTools.GetExceptionDetailsString(e, ApplicationGlobal.License)));
                    }
                }
            }

            // Stops before copying when either folder could not be created, and returns the
            // combined failure messages.
            if (!errors.Success)
            {
                return errors;
            }

            // When _Startup.CustomCopyNordevexFiles() returns true, nothing more is copied here
            // and success is returned.
            if (_Startup.CustomCopyNordevexFiles())
            {
                return new ErrorCode(true);
            }

            //Get files to copy
            List<string> files = _Startup.GetInternetServicesAssembliesToCopy();

            try
            {
                AddLicenseToCopyFilesList(files);
                string keyfile = _Startup.GetInternetServicesAssemblyKeyFileLocation();
                string keyFileName = Path.GetFileName(keyfile);
                string onlineKeyFile = Path.Combine(fullOnlineLocation, keyFileName);

                //Find, order, and organize the files to be copied
                AssemblyName asmName = AssemblyName.GetAssemblyName(keyfile);
                dllVersion = asmName.Version;
                if (File.Exists(onlineKeyFile))
                {
                    AssemblyName onlineAsmName = AssemblyName.GetAssemblyName(onlineKeyFile);
                    // The same rule as the database path applies: copy only when the local key
                    // assembly is strictly newer than the one already in the target folder. When
                    // the target has no key file, the copy always runs.
                    if (dllVersion.CompareTo(onlineAsmName.Version) <= 0)
                    {
                        return errors;
                    }
                }
                // put the keyfile last in the collection
                files = files
                    .Select((@file, i) => new { Filename = @file, Index = i, IsKeyFile = string.Equals(Path.GetFileName(@file), keyFileName, StringComparison.InvariantCultureIgnoreCase) })
                    .OrderBy(x => x.IsKeyFile).ThenBy(x => x.Index)
                    .Select(x => x.Filename)
                    .ToList();
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to obtain the key file version information for copying BS&A Online files.", ExceptionTools.GetExceptionDetailsString(e, ApplicationGlobal.License));
            }


            // On the background path this method returns before the copy finishes. Copy failures
            // then reach the user only through the message box in the completion handler, never
            // through the caller's ErrorCode.
            if (ApplicationGlobal.AdministrationSettings.UseNewBralanorOnlineDllCopyingMethod)
            {
                // Run copy in the background.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (sender, e) => 
                    {
                        // The background copy runs with three retries, a lock file and a 30-minute
                        // limit; its ErrorCode becomes the worker's Result.
                        FileCopier copier = new FileCopier(ApplicationGlobal.License) { RetryCount = 3, UseLockFile = true };
                        e.Result = copier.Copy(files, fullOnlineLocation, TimeSpan.FromMinutes(30));
                    };
                bw.RunWorkerCompleted += (sender, e) => 
                    {
                        // If DoWork threw, the exception is shown and traced as a failure.
                        var result = e.Error != null ? new ErrorCode(false, "Error copying IS files", ExceptionTools.GetExceptionDetailsString(e.Error, ApplicationGlobal.License)) : e.Result as ErrorCode;
                        string traceString;
                        if (result != null && result.Failed)
                        {
                            BMessageBox.ShowError(result, false, "Error", false);
                            traceString = "Failed to copy IS files";
                        }
                        else
                        {
                            traceString = "Copied IS files";
                        }
                        // The trace line is written only when startup tracing is switched on.
                        Trace.WriteLineIf(MelveTorConstants.TraceStartup, traceString);
                    };
                bw.RunWorkerAsync();
                return errors;
            }
            else
            {
                // The inline path uses the copier's default settings and passes its ErrorCode
                // straight back to the caller.
                FileCopier copier = new FileCopier(ApplicationGlobal.License);
                return copier.Copy(files, fullOnlineLocation);
            }
        }

        /// <summary>
        /// Adds at most one license file, taken from the entry assembly's folder, unless the
        /// license type is BRALANOROnlineService. Any exception, including one from a null entry
        /// assembly, is swallowed and leaves the list as it was.
        /// </summary>
        private void AddLicenseToCopyFilesList(List<string> files)
        {
            // For non-windows services, add the current license file to the copy list.
            if (ApplicationGlobal.License.LicenseType == LicenseType.BRALANOROnlineService)
            {
                return;
            }
            try
            {
                string entryAsmLocation = Assembly.GetEntryAssembly().Location;
                if (!string.IsNullOrEmpty(entryAsmLocation))
                {
                    if (entryAsmLocation.Contains("\\"))
                    {
                        // Cuts the path back to its folder at the last backslash, so
                        // "C:\App\Prog.exe" becomes "C:\App".
                        entryAsmLocation = entryAsmLocation.Substring(0, entryAsmLocation.LastIndexOf("\\"));
                    }
                    // The application-specific name is the type's abbreviation plus
                    // "_License.DAT". An abbreviation of "XX" gives "C:\App\XX_License.DAT".
                    string appLicenseFile = Path.Combine(entryAsmLocation, ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType) + "_License.DAT");
                    string genericLicenseFile = Path.Combine(entryAsmLocation, "License.DAT");

                    // The application-specific file wins when it exists. If it exists but is
                    // already in the list, the generic License.DAT is checked next and may be
                    // added as well.
                    if (File.Exists(appLicenseFile) && !files.Contains(appLicenseFile))
                    {
                        files.Add(appLicenseFile);
                    }
                    else if (File.Exists(genericLicenseFile) && !files.Contains(genericLicenseFile))
                    {
                        files.Add(genericLicenseFile);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Must run before HideCommentNavigator or ShowCommentNavigator, since both use the form
        /// without a null check.
        /// </summary>
        private void InitializeCommentNavigator()
        {
            commentNavigatorForm = new CommentNavigatorForm();
        }

        public void HideCommentNavigator()
        {
            commentNavigatorForm.Visible = false;
        }

        #region ShowCommentNavigator()
        /// <summary>
        /// Does nothing unless table information for GeneralComments is loaded. Otherwise it shows
        /// the navigator topmost, 10 pixels in from the parent's top-right corner, and then loads
        /// the comments for dialogKey. With the parent at X=100, width 800 and a navigator 300
        /// wide, the navigator sits at X=100+800-300-10=590.
        /// </summary>
        public void ShowCommentNavigator(string dialogKey)
        {
            if (!ApplicationGlobal.TableInformationDictionary.ContainsKey("GeneralComments"))
                return;

            commentNavigatorForm.Show();
            commentNavigatorForm.Location = new Point(ParentForm.Location.X + ParentForm.Width - commentNavigatorForm.Width - 10, ParentForm.Location.Y + 10);
            commentNavigatorForm.TopMost = true;
            commentNavigatorForm.BringToFront();
            commentNavigatorForm.InitializeComments(dialogKey);
        }
        #endregion

        #region ProgramLinkSetModified
        /// <summary>
        /// Raised by OnProgramLinkSetModified before the auxiliary schema check runs.
        /// </summary>
        public event EventHandler ProgramLinkSetModified;

        /// <summary>
        /// Asks for confirmation only when the change type is ApplyChanges, and unlike the other
        /// two prompts it doesn't check IsSilentLogin. Other change types run
        /// PerformAuxilliarySchemaChanges without asking. Returns false when the user declines or
        /// the update fails, and true otherwise.
        /// </summary>
        public bool PromptForAuxilliarySchemaChanges(SchemaChangesEventArgs e)
        {
            if (e.SchemaChangeType == SchemaChangeType.ApplyChanges)
            {
                string message = e.ReasonMessage;
                string confirmation = "The Auxiliary Databases need to be updated.";
                if (!String.IsNullOrEmpty(e.ReasonMessage))
                {
                    // The reason text, when there is one, goes on its own line between the heading
                    // and the question.
                    confirmation += "\r\nREASON:  " + e.ReasonMessage + "\r\n\r\n";
                }
                confirmation += "  Do you wish to continue?";
                if (BMessageBox.Show(confirmation, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            ErrorCode error = _Startup.PerformAuxilliarySchemaChanges();
            if (error.Success)
            {
                if (e.SchemaChangeType == SchemaChangeType.ApplyChanges)
                {
                    BMessageBox.Show("Database update successful.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Pending window messages are processed before returning, on both the success and
                // failure paths.
                Application.DoEvents();
                return true;
            }
            MiscTools.DisplayError(error, true, "Error Updating Database");
            Application.DoEvents();
            return false;
        }

        /// <summary>
        /// Follows the auxiliary prompt, but names the administration database, and under a silent
        /// login it skips both the question and the success message while still applying the
        /// changes.
        /// </summary>
        public bool PromptForAdminSchemaChanges(SchemaChangesEventArgs e)
        {
            if(e.SchemaChangeType == SchemaChangeType.ApplyChanges && !IsSilentLogin())
            {
                string message = e.ReasonMessage;
                string confirmation = "The database '" + ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DatabaseName + "' needs to be updated.";
                if(!String.IsNullOrEmpty(e.ReasonMessage))
                {
                    confirmation += "\r\nREASON:  " + e.ReasonMessage + "\r\n\r\n";
                }
                confirmation += "  Do you wish to continue?";
                if(BMessageBox.Show(confirmation, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }
            
            ErrorCode error = _Startup.PerformAdminSchemaChanges();
            if (error.Success)
            {
                if (e.SchemaChangeType == SchemaChangeType.ApplyChanges && !IsSilentLogin())
                {
                    BMessageBox.Show("Database update successful.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Application.DoEvents();
                return true;
            }
            MiscTools.DisplayError(error, true, "Error Updating Database");
            Application.DoEvents();
            return false;
        }

        /// <summary>
        /// Applies to the main application database. It also handles a null ErrorCode from
        /// PerformSchemaChanges by showing a generic error and returning false.
        /// </summary>
        public bool PromptForSchemaChanges(SchemaChangesEventArgs e)
        {
            if (e.SchemaChangeType == SchemaChangeType.ApplyChanges && !IsSilentLogin())
            {
                string message = e.ReasonMessage;
                string confirmation = "The database '" + ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseName + "' needs to be updated.";
                if (!String.IsNullOrEmpty(e.ReasonMessage))
                {
                    confirmation += "\r\nREASON:  " + e.ReasonMessage + "\r\n\r\n";
                }
                confirmation += "  Do you wish to continue?";
                if (BMessageBox.Show(confirmation, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }
            ErrorCode error = _Startup.PerformSchemaChanges();
            if (error != null && error.Success)
            {
                if (e.SchemaChangeType == SchemaChangeType.ApplyChanges && !IsSilentLogin())
                {
                    BMessageBox.Show("Database update successful.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Application.DoEvents();
                return true;
            }
            if (error == null)
            {
                BMessageBox.ShowError("Error updating database.");
            }
            else
            {
                MiscTools.DisplayError(error, true, "Error Updating Database");
            }
            Application.DoEvents();
            return false;
        }

        /// <summary>
        /// Notifies subscribers first, then runs the auxiliary schema check, which may reset the
        /// shared group, and then starts an asynchronous activity-log update.
        /// </summary>
        public void OnProgramLinkSetModified()
        {
            if (ProgramLinkSetModified != null)
            {
                ProgramLinkSetModified(this, new EventArgs());
            }
            CheckForAuxilliarySchemaChanges();
            ApplicationGlobal.ActivityLogManager.UpdateActivityLogsAsync();
        }

        /// <summary>
        /// Checks group-management access only when a user is logged in; with no user the dialog
        /// opens without a check. It remembers the selected node's text and the focused control,
        /// hides the views during the modal dialog, then re-verifies links, refreshes the title,
        /// raises the modified event and restores the views.
        /// </summary>
        public void ShowApplicationLinkingDialog()
        {
            if (ApplicationGlobal.User != null)
            {
                if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.ManageSharedDatabaseGroups, true))
                {
                    return;
                }
            }

            string selectedNode = String.Empty;
            if (Tree.SelectedNode != null)
            {
                selectedNode = Tree.SelectedNode.Text;
            }

            Control focusedControl = ControlManager.GetFocusedControl();

            HideApplicationViews();
            using (SharedDBGroupManagementForm form = new SharedDBGroupManagementForm(ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName))
            {
                form.ShowDialog();
            }
            VerifySharedDatabaseConnections();
            SetTitleBar();
            OnProgramLinkSetModified();
            ShowApplicationViews();

            // The selection is restored only if Nodes.Find, which matches node keys, finds that
            // string. Focus then goes to the first control found with the remembered control's
            // name.
            if (!string.IsNullOrEmpty(selectedNode) && Tree.Nodes.Find(selectedNode, true).Length > 0)
            {
                SelectNode(selectedNode);
                if ((focusedControl != null) && (Controls.Find(focusedControl.Name, true).Length > 0))
                {
                    Control[] fc = Controls.Find(focusedControl.Name, true);
                    fc[0].Focus();
                }
            }
        }

        #endregion

        #region DB Verification / Linking
        /// <summary>
        /// Always returns true; the outcome is carried by side effects. With no current group it
        /// does nothing. Deactivated links are cleared before the check, and when
        /// SkipSchemaUpdating is set no update is ever considered needed. The deactivated-links
        /// dialog appears only when no update was needed.
        /// </summary>
        private bool CheckForAuxilliarySchemaChanges()
        {
            if (String.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName))
            {
                return true;
            }

            if (ApplicationGlobal.ApplicationDatabaseSettings != null)
            {
                ApplicationGlobal.ApplicationDatabaseSettings.ClearDeactivatedLinks();
            }

            SchemaChangesEventArgs eventArgs = new SchemaChangesEventArgs();
            bool updateNeeded = false;
            if (!SkipSchemaUpdating)
            {
                updateNeeded = _Startup.NeedAuxilliarySchemaChanges(eventArgs);
            }

            if (updateNeeded)
            {                            
                // Declining or failing the update resets the group to none, clears its shared
                // databases and saves the settings, so the application is no longer linked.
                if (!PromptForAuxilliarySchemaChanges(eventArgs))
                {
                    string message = "The current Shared Database Group '" + ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName + "' links to one or more databases that require schema changes.  because you have not applied those changes your current Shared Database Group is being set to '" + ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME + "' and you will not be linked to any other applications.";
                    BMessageBox.Show(message, "Shared Database Group Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = String.Empty;
                    ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabases((SharedDBGroupsDataSet.SharedDatabaseGroupsRow)null);
                    BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
                }
                return true;                    
            }
            //Show deactivated links message if there are any deactivted links
            if(ApplicationDatabaseSettings.DeactivatedLinks.Count > 0)
            {
                using (DisabledLinksForm form = new DisabledLinksForm())
                {
                    form.ShowDialog();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns early without either settings object. It clears the related config entries on a
        /// machine that BRALANOREmailTools recognises, loads the shared groups, checks a
        /// single-database group for a mismatch and then tries to link every eligible application.
        /// </summary>
        private void VerifySharedDatabaseConnections()
        {
            if (ApplicationGlobal.ApplicationDatabaseSettings == null)
            {
                return;
            }
            if (ApplicationGlobal.DatabaseSettings == null)
            {
                return;
            }

            // On an internal machine, clear the Falcon entries of the application *.db.config,
            // since internal machines keep problematic config entries either
            // intentionally or accidentally.
            string matchingEmail;
            // The check runs only when SkipInternalMachineEmailCheck is false.
            if (ApplicationGlobal.ApplicationDatabaseSettings.SkipInternalMachineEmailCheck == false && BRALANOREmailTools.IsCurrentMachineBRALANORMachine(out matchingEmail))
            {
                DatabaseConnectionInformation connectionInformation = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                Type settingsType = ExternalApplicationObjects.GetSettingsTypeFromAppType(connectionInformation.ApplicationType);
                if (settingsType != null)
                {
                    // Explicitly crafting the appropriate subclassed ApplicationDatabaseSettings allows us to
                    // run ClearFalconSettings on it
                    ApplicationDatabaseSettings otherAppDatabaseSettings = Activator.CreateInstance(settingsType, new object[] { ApplicationGlobal.ApplicationDatabaseSettings.DbInfo }) as ApplicationDatabaseSettings;
                    if (BaseSettingsManager.Load(otherAppDatabaseSettings))
                    {
                        otherAppDatabaseSettings.ClearFalconSettings();
                        BaseSettingsManager.Save(otherAppDatabaseSettings);
                    }
                }

                // Similar to what was just done for otherAppDatabaseSettings, we're going to clear our own Falcon
                // settings as well in this case.
                ApplicationGlobal.ApplicationDatabaseSettings.ClearFalconSettings();
            }

            //Load the shared DB groups
            SharedDBGroupsManager manager = new SharedDBGroupsManager(ApplicationGlobal.AdministrationSettings.DbInfo);
            // The groups are loaded from the administration database before the current group's
            // detail rows are read.
            manager.LoadSharedDBGroups();

            SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
            if (rows == null || rows.Length == 0)
            {
                return;
            }
            //If we are in a single db mode then we should never have more than one linked database.  If we do there is a really weird conflict,
            //probably caused because someone changed the shared db group name in the persisted applicationdatabasesettings.
            if (!String.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName) && !ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupAllowsMultiDBs())
            {
                //Determine if we have a conflict.
                foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
                {
                    //If our settings are looking at a linked database make sure it is us... if not then set the current update group to none and bail!
                    if (row.isLinked != 0 && (ApplicationType)row.application == ApplicationGlobal.ApplicationConstants.ApplicationType)
                    {
                        // && binds tighter than ||, so a server mismatch alone triggers the reset,
                        // while a database-name mismatch, ignoring case, counts only when the
                        // row's name is non-empty.
                        if (!String.IsNullOrEmpty(row.databaseName) && row.databaseName.ToLower() != ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName.ToLower() || 
                            !SharedDBGroupsManager.ServersAreEquals(row.databaseServer.Trim(), ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName.Trim()))
                        {
                            //Display warning
                            
                            string app = StringTools.SpaceString(ApplicationGlobal.ApplicationConstants.ApplicationType.ToString()); 
                            string message = "The current Shared Database Group '" + ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName + "' is not set to use the database '" + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName + "' as its " + app + " database.  As such your current Shared Database Group is being set to '" + ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME + "' and you will not be linked to any other applications.";
                            BMessageBox.Show(message, "Shared Database Group Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = String.Empty;
                            ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabases((SharedDBGroupsDataSet.SharedDatabaseGroupsRow)null);
                            BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
                            SetTitleBar();
                            return;
                        }

                    }
                }
            }

            // Unsupported application rows are removed before linking. A row is linked only if it
            // is marked linked, has a shared database for its application and is not deactivated.
            // Each failure shows an error and the loop continues with the next row.
            rows = RemoveUnsupportedApplicationRows(rows);

            foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
            {
                if (row.isLinked != 0 && (ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication((ApplicationType)row.application, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation) != null) && !ApplicationGlobal.ApplicationDatabaseSettings.IsLinkDeactivated((ApplicationType)row.application))
                {
                    if (!ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram((ApplicationType)row.application, true))
                    {
                        BMessageBox.Show("Error trying to establish program link to " + StringTools.SpaceString(((ApplicationType)row.application).ToString()), "Error trying to link to program...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region HandleAdminDatabaseSettingsChanged

        /// <summary>
        /// Reloads the application settings, then points the administration settings at the current
        /// admin connection, creating the object if it is null. A load failure is shown to the user
        /// but not thrown, which leaves the object with the new DbInfo and whatever values it
        /// already held.
        /// </summary>
        private void HandleAdminDatabaseSettingsChanged()
        {
            _Startup.LoadApplicationSettings();
            if (ApplicationGlobal.AdministrationSettings == null)
            {
                ApplicationGlobal.AdministrationSettings = new AdministrationSettings(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
            }
            else
            {
                ApplicationGlobal.AdministrationSettings.DbInfo = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
            }
            try
            {
                BaseSettingsManager.Load(ApplicationGlobal.AdministrationSettings);
            }
            catch (Exception exception)
            {
                BMessageBoxWithDetails.ShowError("Error loading Administration Settings from Database", exception);
            }
        }
        #endregion
    } //class MainForm
} //LanbeLia namespace
