/*
 * Runs the startup sign-in sequence for the main control. It loads administration settings from
 * the admin database and offers admin schema changes. It then signs the user in, either
 * automatically through a directory-account mapping or a supplied username, or else through the
 * login dialog, and checks for program updates and the shared folder. After sign-in it makes sure
 * the program database opens and its schema is current, looping through the database settings
 * dialog until that succeeds or the program quits. It then loads settings on three parallel
 * threads, joining each just before the step that reads it. Most state is shared through
 * Settings.ApplicationGlobal, where later steps read what earlier steps stored, so reordering the
 * steps changes what they see.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.DataSets;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Tools.ActiveDirectory;
using LanbeLia.Controls.Base;
using LanbeLia.Database;
using LanbeLia.Interfaces;
using LanbeLia.Net;
using LanbeLia.Security;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls
{

    /// <summary>
    /// MainForm is the main UserControl for BRALANOR Web.  It contains the main menu as well as the area where all other active UserControls are active.
    /// Since MainForm is a UserControl, it could also be shown on a form by itself, if that was desired.
    /// </summary>  
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        /// <summary>
        /// Callers must not expect this method to return normally on every path: it can end the
        /// program through QuitProgram or by killing the process. Callers should therefore treat a
        /// normal return as meaning the user is signed in and a program database is usable.
        /// </summary>
        private void AuthenticateUser()
        {
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "In AuthenticateUser");
            // The main panel stays hidden through sign-in and the database checks, and is shown
            // again only after the user database settings have loaded.
            this.panelMainForm.Hide();
            // The posting-date button is filled with today's date as month/day/year (two-digit
            // month and day, four-digit year) before any date setting is loaded;
            // UpdatePostingDateDisplay replaces it later in the method.
            this.systemDateToolStripButton.Text = "Posting Date - " + DateTime.Today.ToString("MM/dd/yyyy");


            // The global administration settings object is created on first use and otherwise only
            // rebound to the current admin connection, so any object other code already holds
            // stays the same instance.
            if (Settings.ApplicationGlobal.AdministrationSettings == null)
            {
                Settings.ApplicationGlobal.AdministrationSettings = new AdministrationSettings(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
            }
            else
            {
                Settings.ApplicationGlobal.AdministrationSettings.DbInfo = Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
            }

            try
            {
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Loading ApplicationGlobal.AdministrationSettings");
                // A load failure here is only traced and startup goes on; the same load is
                // repeated after sign-in, and that second attempt shows an error dialog.
                BaseSettingsManager.Load(Settings.ApplicationGlobal.AdministrationSettings);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Exception loading ApplicationGlobal.AdministrationSettings: {0}", ex.Message));

                
                // Error Message will be handled in Loading Program Data window Later on
                Trace.WriteLine(ex.Message);
            }

            // needsAdminChanges stays false unless the connection test below succeeds, so admin
            // schema prompts run only against an admin database that could actually be opened.
            bool needsAdminChanges = false;
            bool adminSchemaIsProper = false;

            // Uses the provider for the admin connection's database type to try a connection with
            // its server, user, password and database name; only a true result lets the schema
            // checks below run.
            if (Settings.ApplicationGlobal.AdministrationSettings != null && LorreviaProviderFactory.GetProvider(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DBType).AttemptConnection(
                    Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.ServerName,
                    Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DatabaseUser,
                    Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DatabasePassword,
                    Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DatabaseName, ApplicationType.NonApplication)==true)
            {
                // We have Administration Settings so we will use them
                adminSchemaIsProper = true;
            }
            else
            {
                adminSchemaIsProper = false;
            }

            // we only want to do these alerts if we were able to use the Database right above here. If we aren't able to the user will be prompted to save them somewhere.
            if (Settings.ApplicationGlobal.AdministrationSettings != null && adminSchemaIsProper)
            {
                SchemaChangesEventArgs adminSchemaArgs = new SchemaChangesEventArgs();
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling Startup.NeedAdminSchemaChanges");
                // NeedAdminSchemaChanges fills adminSchemaArgs, which PromptForAdminSchemaChanges
                // then shows to the user.
                needsAdminChanges = _Startup.NeedAdminSchemaChanges(adminSchemaArgs);
                if (needsAdminChanges)
                {
                    bool canceled = false;
                    DatabaseManager adminDbManager = new DatabaseManager();
                    EditDatabaseSettingsReturnType resultsAdmin = new EditDatabaseSettingsReturnType();
                    // Each pass shows the admin schema prompt. A true result ends the loop at once
                    // and startup goes on; otherwise the admin database settings dialog opens, and
                    // the loop repeats while that dialog returns OK.
                    do
                    {
                        canceled = this.PromptForAdminSchemaChanges(adminSchemaArgs);
                        if (canceled)
                        {
                            break;
                        }
                        
                        resultsAdmin = adminDbManager.EditSettings(false, DatabaseErrorType.Admin);
                        Application.DoEvents();
                        
                    } while (resultsAdmin.OkSelected == true);

                    // Reached with canceled false only when the settings dialog returned without
                    // OK, in which case the program quits instead of continuing with the admin
                    // database as it is.
                    if (!canceled)
                    {
                        this.QuitProgram(false);
                        return;
                    }
                }

                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling VerifyCommonFolderTransition");
                // The common-folder check runs only when the admin database could be used, the
                // same condition that guards the schema prompts.
                this.VerifyCommonFolderTransition();
            }


            // The login form is disposed at the end of this block, so everything taken from it
            // (user, username, password) is copied out before the block ends.
            using (LanbeLia.Dialog.Internal.Login loginForm = new LanbeLia.Dialog.Internal.Login())
            {
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling Startup.InitializeLogin");
                _Startup.InitializeLogin(loginForm);
    
                // The first-load demo choice is set on the form before any login attempt, so both
                // the automatic and the dialog login see it.
                loginForm.FirstLoadDemoDB = _UseFirstLoadDatabase;
                bool shiftKey = false;
                // Holding Shift while startup reaches this point suppresses directory auto-login,
                // which lets a user sign in as someone else.
                if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    shiftKey = true;
                }



                // After a logout the same suppression applies, so the user who just logged out is
                // not signed straight back in.
                if (LoggedOut)
                {
                    shiftKey = true;
                }

                // Directory auto-login needs all four conditions: the admin setting equal to the
                // Yes flag, no debugger attached, and neither Shift nor a prior logout.
                if (Settings.ApplicationGlobal.AdministrationSettings != null && Settings.ApplicationGlobal.AdministrationSettings.AllowActiveDirectoryAutoLogin == (int)YesNoFlag.Yes && !System.Diagnostics.Debugger.IsAttached && shiftKey==false)
                {
                    try
                    {
                        UserInfo user = UserInfo.GetCurrentUser();
                       
                        // Accounts with no directory entry, or whose domain fails the admin domain
                        // rule, skip the automatic path and fall through to the normal login with
                        // whatever username and password are already staged.
                        if (user.HasActiveDirectoryEntry)
                        {
                            string adname = user.Name;
                            if (user.DomainMatches(Settings.ApplicationGlobal.AdministrationSettings.RequiredDomainName, Settings.ApplicationGlobal.AdministrationSettings.RequireActiveDirectoryDomainMatch))
                            {
                                // The plain account name is tested first and the principal name
                                // only if that fails, so when both are mapped the plain name wins.
                                if (loginForm.UsernameIsAlternateADUsername(user.Name))
                                {
                                    adname = user.Name;
                                    loginForm.AlternateADUsername = user.Name;
                                    loginForm.UseAlternateADUsername = true;
                                }
                                else if (loginForm.UsernameIsAlternateADUsername(user.PrincipalName))
                                {
                                    adname = user.PrincipalName;
                                    loginForm.AlternateADUsername = user.PrincipalName;
                                    loginForm.UseAlternateADUsername = true;
                                }

                                // Auto-login permission is looked up with the directory-form name,
                                // before it is translated to the program username below.
                                loginForm.RequirePassword = !loginForm.UserAllowsAutoLogin(adname);

                                if (loginForm.UseAlternateADUsername)
                                {
                                    // Translates the mapped directory name into the program
                                    // username the login form actually authenticates.
                                    adname = loginForm.GetUsernameForAlternateADUsername(loginForm.AlternateADUsername);
                                }

                                // Only when no password is required does the method stage the
                                // username with an empty password; otherwise the login dialog asks
                                // for the password as usual.
                                if (!loginForm.RequirePassword)
                                {
                                    Username = adname;
                                    Password = string.Empty;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the directory lookup falls back to requiring a password
                        // instead of stopping startup.
                        Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Exception in AuthenticateUser: {0}", ex.Message));

                        // This just means we don't automatically sign the user in by means of an AD mapping
                        loginForm.RequirePassword = true;
                    }
                }


                // Credentials and their "set" flags are copied from this control's fields into the
                // form, so a username supplied before this method ran can drive an automatic login
                // attempt.
                loginForm.Username = _Username;
                loginForm.Password = _Password;
                loginForm.UsernameSet = this.usernameSet;
                loginForm.PasswordSet = this.passwordSet;

                // Set virtual password hash value
                loginForm.PasswordHash = _PasswordHash;
                loginForm.PasswordHashSet = this.passwordHashSet;

                // Set encrypted username value
                loginForm.EncodedUserName = EncodedUserName;
                // The field is cleared once its value has been handed to the form, so a later run
                // of this method does not see it here.
                _EncodedUserName = string.Empty;


                // Centres the login form over this control, or over its parent form when there is
                // one. For example, a parent at X 100 and 800 wide with a 400-wide login form
                // places the login at X 100 + (800 - 400) / 2 = 300.
                if (this.ParentForm == null)
                {
                    loginForm.Location = new System.Drawing.Point(
                        this.Location.X + (this.Width - loginForm.Width) / 2,
                        this.Location.Y + (this.Height - loginForm.Height) / 2);
                }
                else
                {
                    loginForm.Location = new System.Drawing.Point(
                        this.ParentForm.Location.X + (this.ParentForm.Width - loginForm.Width) / 2,
                        this.ParentForm.Location.Y + (this.ParentForm.Height - loginForm.Height) / 2);
                }

                this.panelMainForm.Hide();

                // The dialog is skipped only when a staged username logs in on its own; a blank
                // username always leads to the dialog.
                bool autologin = false;

                if (loginForm.Username != string.Empty)
                {
                    // A failed silent attempt clears the password and the alternate directory
                    // mapping and sets the invalid-login tip, so the dialog opens with just the
                    // username and explains why.
                    autologin = loginForm.AttemptLogin();
                    if (!autologin)
                    {                      
                        loginForm.Password = "";
                        loginForm.PasswordSet = false;
                        loginForm.ShowInvalidLoginTipOnLoad = true;
                        loginForm.UseAlternateADUsername = false;
                        loginForm.AlternateADUsername = "";
                    }
                }

                if (autologin == false)
                {
                    loginForm.ShowDialog();
                }

                // Lets pending window messages run after the dialog closes, before the startup
                // steps that follow.
                Application.DoEvents();

                // The username and password the form ended with are kept in this control's fields.
                _Username = loginForm.Username;
                _Password = loginForm.Password;

                // A user still not authenticated ends the process at once. The "maximum attempts"
                // message is shown unless the dialog was cancelled, so a deliberate cancel exits
                // quietly.
                if (!loginForm.User.Authenticated)
                {
                    if (loginForm.DialogResult != DialogResult.Cancel)
                    {
                        BMessageBox.Show(
                            "Maximum number of login attempts reached. The program will now exit",
                            "Security Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }

                    Process.GetCurrentProcess().Kill();
                    return;
                }


                // Each UpdateStatus call takes a message and a progress value; the values rise
                // from 5 here to 49 at the shared-database step.
                this.startupProgress.UpdateStatus("Loading Application Settings", 5);
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling Startup.LoadApplicationSettings");
                // Application settings are loaded only after sign-in, and the admin settings are
                // then rebound and reloaded against the admin connection as it stands after that
                // load.
                _Startup.LoadApplicationSettings();

                if (Settings.ApplicationGlobal.AdministrationSettings == null)
                {
                    Settings.ApplicationGlobal.AdministrationSettings = new AdministrationSettings(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
                }
                else
                {
                    Settings.ApplicationGlobal.AdministrationSettings.DbInfo = Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
                }

                try
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Loading ApplicationGlobal.AdministrationSettings");
                    BaseSettingsManager.Load(Settings.ApplicationGlobal.AdministrationSettings);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Exception loading ApplicationGlobal.AdministrationSettings: {0}", ex.Message));
                    // Unlike the load before sign-in, a failure here is shown to the user, but
                    // startup still goes on.
                    BMessageBoxWithDetails.ShowError("Error loading Administration Settings from Database", ex);
                }

                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling CommonFolderToolsForms.VerifyNetCommonFolderOnStartup");
                // The common-folder result is the starting point of an ErrorCode that the update
                // checks below add to, so one error display covers all of them.
                ErrorCode results = CommonFolderToolsForms.VerifyNetCommonFolderOnStartup(
                        Settings.ApplicationGlobal.AdministrationSettings,
                        Settings.ApplicationGlobal.ApplicationConstants.ApplicationType,
                        Settings.ApplicationGlobal.ApplicationSettings,
			            Settings.ApplicationGlobal.DatabaseSettings.NetCommonDirectory);

                // Don't work with updates if debugger is attached or if its a silent login
                if (!Debugger.IsAttached && !IsSilentLogin())
                {
                    // If we don't need too perform this action then skip it.
                    if (Settings.ApplicationGlobal.AdministrationSettings == null || Settings.ApplicationGlobal.AdministrationSettings.DisableCheckForUpdateOnNetwork == false)
				    {
                        this.startupProgress.UpdateStatus("Checking for Program Update", 10);
                        Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling CheckIfApplicationNeedsUpdating");
                        // The update check and the copy of the local setup to the network run in
                        // this order, and each result is combined into results.
                        results.CombineErrorCode(this.CheckIfApplicationNeedsUpdating(loginForm.User));

                        this.startupProgress.UpdateStatus("Checking Update Version", 20);
                        Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling CopyLocalSetupToNetwork");
                        results.CombineErrorCode(this.CopyLocalSetupToNetwork(false));
                    }

                }

                // Accumulated errors are shown for every application type except WebManager.
                if (!results.Success && Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.WebManager)
                {
					MiscTools.DisplayError(results, true, "Error Checking For Program Updates");
                }


                // The progress window is shown only in an interactive session; status updates
                // before this line go to a window that is not yet visible.
                if (Environment.UserInteractive) 
                {
                    this.startupProgress.Show(this);
                }

                if (_Startup.IsUsingInternetServices())
                {
                    this.startupProgress.UpdateStatus("Updating BS&A Online files", 20);
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling CopyISFiles");
                    // Online-service files are copied only when internet services are in use; a
                    // failure is displayed but does not stop startup.
                    ErrorCode copyResults = this.CopyISFiles();
                    if (!copyResults.Success)
                    {
                        MiscTools.DisplayError(copyResults, false, false);
                    }
                }
                
                // A new broadcast manager replaces any earlier one each time this method runs.
                Settings.ApplicationGlobal.ProgramMultiCaster = new ProgramMultiCastManager();

                // The toast window is built only once and reused on later sign-ins. Its background
                // and close images use magenta (255, 0, 255) as the transparent colour, with fixed
                // title and content rectangles.
                if (this.toastMessageWindow == null)
                {
                    this.toastMessageWindow = new LanbeLia.Controls.Common.TaskbarNotifier();
                    this.toastMessageWindow.SetBackgroundBitmap(Resource.ToastWindow, Color.FromArgb(255, 0, 255));
                    this.toastMessageWindow.SetCloseBitmap(Resource.toastclose, Color.FromArgb(255, 0, 255), new Point(275, 8));
                    this.toastMessageWindow.TitleRectangle = new Rectangle(8, 9, 255, 12);
                    this.toastMessageWindow.ContentRectangle = new Rectangle(8, 20, 255, 30);
                }

                // Removing each handler before adding it keeps exactly one subscription for this
                // control on the manager.
                Settings.ApplicationGlobal.ProgramMultiCaster.BroadcastedMessageReceived -= new BroadcastedMessageReceivedEvent(this.ProgramMultiCaster_BroadcastedMessageReceived);
                Settings.ApplicationGlobal.ProgramMultiCaster.BroadcastedMessageReceived += new BroadcastedMessageReceivedEvent(this.ProgramMultiCaster_BroadcastedMessageReceived);
                Settings.ApplicationGlobal.ProgramMultiCaster.RemoteShutdownRequestReceived -= new RemoteShutdownEvent(this.ProgramMultiCaster_RemoteShutdownRequestReceived);
                Settings.ApplicationGlobal.ProgramMultiCaster.RemoteShutdownRequestReceived += new RemoteShutdownEvent(this.ProgramMultiCaster_RemoteShutdownRequestReceived);


                if (_UseFirstLoadDatabase)
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, "In _UseFirstLoadDatabase");
                    // The demo database is attached to the user only when its name is not the
                    // blank-database marker, compared case-insensitively.
                    if (!_FirstLoadDemoDatabase.Equals(_FIRSTLOADDBBLANKSTRING, StringComparison.InvariantCultureIgnoreCase))
                    {
                        loginForm.User.SetApplicationDatabase(
                            Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                            Settings.ApplicationGlobal.ApplicationConstants.ApplicationType,
                            _FirstLoadDemoDatabase);
                    }
                }

                // When the server was chosen before login or no server is configured, a missing
                // server is taken from the admin server, and the configured database name is
                // attached to the signed-in user.
                if (Settings.ApplicationGlobal.SelectedDBServerBeforeLogin || string.IsNullOrEmpty(Settings.ApplicationGlobal.DatabaseSettings.DatabaseServer))
                {
                    Settings.ApplicationGlobal.User = loginForm.User;

                    if (string.IsNullOrEmpty(Settings.ApplicationGlobal.DatabaseSettings.DatabaseServer))
                    {
                        Settings.ApplicationGlobal.DatabaseSettings.DatabaseServer = Settings.ApplicationGlobal.DatabaseSettings.AdminDatabaseServer;
					}
                    Settings.ApplicationGlobal.User.SetApplicationDatabase(
							Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                            Settings.ApplicationGlobal.ApplicationConstants.ApplicationType,
							Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseName);

                }
                else
                {
                    // Otherwise the signed-in user is stored without changing the application
                    // database.
                    Settings.ApplicationGlobal.User = loginForm.User;
                }

            }
            
            // A database named on the command line (/DB=) becomes the user's program database
            // once, as the active database dialog sets it, before that database is tested below.
            if (!string.IsNullOrEmpty(_DatabaseToOpen))
            {
                Settings.ApplicationGlobal.User.SetApplicationDatabase(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                    Settings.ApplicationGlobal.ApplicationConstants.ApplicationType, _DatabaseToOpen);
                _DatabaseToOpen = string.Empty;
            }

            // User rights are loaded from the admin connection before any of the database checks
            // below run.
            this.startupProgress.UpdateStatus("Loading User Rights", 20);
            Application.DoEvents();
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling ApplicationGlobal.User.LoadRights");
            Settings.ApplicationGlobal.User.LoadRights(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);

            this.startupProgress.UpdateStatus("Checking For Database Changes", 30);
            EditDatabaseSettingsReturnType resultsApplication = new EditDatabaseSettingsReturnType();
            DatabaseManager appDbManager = new DatabaseManager();
            // The loop repeats until the application database opens or the user gives up.
            resultsApplication.OkSelected = false;
            while (!resultsApplication.OkSelected)
            {
                try
                {
                    //connect to the application database, if it hasn't been created yet, then it'll create it.
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Testing application database connection");
                    // Opening and closing a connection is the whole test; any exception sends the
                    // user to the application database settings dialog.
                    using (LorreviaConnection conn = new LorreviaConnection(Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation))
                    {
                        conn.Open();
                        conn.Close();
                    }
                    resultsApplication.OkSelected = true;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, string.Format("Exception in verifying application database: {0}", ex));

                    resultsApplication = appDbManager.EditSettings(true, DatabaseErrorType.Application);

                }

                // An OK result, from either the connection test or the settings dialog, leaves the
                // loop. The connection is not tested again here after the dialog; the schema loop
                // below is the next use of the database.
                if (resultsApplication.OkSelected)
                {
                    break;
                }
                else
                {
                    //If this is hit, it means the user didn't want to setup the database so the program will have to close
                    if (DialogResult.No == BMessageBox.Show("You must setup your Program Database before continuing.  Try again?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        this.QuitProgram(false);
                        return;
                    }
                }
            }

            // Repeats the schema check until the schema is current, the user accepts the changes,
            // or the program quits.
            while (true)
            {
                SchemaChangesEventArgs appSchemaChanges = new SchemaChangesEventArgs();

                bool needSchemaChanges = false;

                // With SkipSchemaUpdating set, NeedSchemaChanges is not called, so
                // needSchemaChanges stays false and the loop ends unless the args report an error.
                if (!SkipSchemaUpdating)
                {
                    Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling Startup.NeedSchemaChanges");
                    needSchemaChanges = _Startup.NeedSchemaChanges(appSchemaChanges);
                }

                if (!appSchemaChanges.ErrorCode.Success)
                {
                    // Joins all error messages with CRLF, so the messages "a" and "b" become
                    // "a\r\nb" in the details box.
                    StringBuilder strError = new StringBuilder();
                    foreach (ErrorMessage error in appSchemaChanges.ErrorCode.Messages)
                    {
                        if (strError.Length > 0)
                        {
                            strError.Append("\r\n");
                        }
                        strError.Append(error.Message);

                    }

                    BMessageBoxWithDetails.Show("An error occurred trying to check the database version of your program.",
                        "Database Update Error", strError.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    bool forceOpen = false;

                    // Only an internal license can bypass the version error. With a debugger
                    // attached on a machine whose lower-cased name contains one of two fixed
                    // substrings it opens without asking; otherwise the user is asked.
                    if (LanbeLia.Settings.ApplicationGlobal.License != null && Settings.ApplicationGlobal.License.IsInternal())
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {// If we are in visual studio lets allow a way to always open for devs
                            if (Environment.MachineName.ToLower().Contains("Kestrel".ToLower()) || Environment.MachineName.ToLower().Contains("Pellam".ToLower()))
                            {
                                forceOpen = true;
                            }
                        }

                        if (!forceOpen)
                        {
                            DialogResult open = BMessageBox.ShowYesNoQuestion("You are currently using an internal license.  Because of this you may continue into this database anyway while a normal license would not be able to.\n\nDo you want to continue opening this database?");
                            if (open == DialogResult.Yes)
                            {
                                forceOpen = true;
                            }
                        }
                    }



                    // Without a bypass the user may download the latest version, but only with the
                    // DownloadLatestVersion security right, and then must go through the settings
                    // dialog.
                    if (!forceOpen)
                    {
                        //There were BS&A Server errors getting the current version
                        // There were some weird circumstances where this was thown from Road Manager when it shouldn't have been set
                        string strPrompt = "It appears that you're not running the latest version of the program.  " +
                            "It's recommended that you download/install the latest version of the program, and then verify your shared program folder location (Program Setup->Administration->Shared Program Folder).  " +
                            "It should be a set to a shared directory on your network, and all users of this program should be set to use this directory. \n\n" +
                            "Would you like to download the latest version of the program?";

                        if (DialogResult.Yes == BMessageBox.Show(strPrompt,
                                "Update?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
							if(SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion, true))
							{
                                this.DoAutoDownload();
							}
							
                        }

                        resultsApplication = appDbManager.EditSettings(false, DatabaseErrorType.Application);
                        Application.DoEvents();

                        // Leaving the settings dialog without OK quits; OK restarts the loop, so
                        // the new settings are checked from scratch.
                        if (!resultsApplication.OkSelected)
                        {
                            this.QuitProgram(false);
                            return;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                if (needSchemaChanges)
                {
                    bool continueStartup = true;

                    if (needSchemaChanges)
                    {
                        // PromptForSchemaChanges returns true to continue startup; false sends the
                        // user to the settings dialog to pick a different database.
                        continueStartup = this.PromptForSchemaChanges(appSchemaChanges);
                    }

                    if (continueStartup)
                    {
                        break;
                    }
                    else
                    {
                        resultsApplication = appDbManager.EditSettings(false, DatabaseErrorType.Application);
                        Application.DoEvents();

                        // After a new database is chosen with OK, the loop runs again and
                        // re-checks the schema of that database.
                        if (!resultsApplication.OkSelected)
                        {
                            // If the user doesn't have the correct database it will throw them in here.
                            this.QuitProgram(false);
                            return;
                        }
                    }
                }
                else
                {
                    break;
                }
            }

			this.startupProgress.UpdateStatus("Cleaning Up User Records", 35);
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling Startup.CleanupUserRecords");
            // User records are cleaned and OnBeforeLoadSettings runs before any settings thread
            // starts, so the threads see their results.
            _Startup.CleanupUserRecords();

            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling Startup.OnBeforeLoadSettings");
            _Startup.OnBeforeLoadSettings();

            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Spawning thread for Startup.LoadUserDatabaseSettings");
            // The three settings loads run at the same time and are joined in the order their
            // results are needed, not the order they were started. userDatabaseSettingsLoad must
            // finish before FullScreenMode is read, applicationDatabaseSettingsLoad before the
            // logged-in broadcast and the date displays, and userApplicationSettingsLoad before the
            // shared-database and approval-email steps, which read user application settings.
            var userDatabaseSettingsLoad = new System.Threading.Thread(new System.Threading.ThreadStart(_Startup.LoadUserDatabaseSettings));
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Spawning thread for Startup.LoadUserApplicationSettings");
            var userApplicationSettingsLoad = new System.Threading.Thread(new System.Threading.ThreadStart(_Startup.LoadUserApplicationSettings));
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Spawning thread for Startup.LoadApplicationDatabaseSettings");
            var applicationDatabaseSettingsLoad = new System.Threading.Thread(new System.Threading.ThreadStart(_Startup.LoadApplicationDatabaseSettings));

            userDatabaseSettingsLoad.Start();
            userApplicationSettingsLoad.Start();
            applicationDatabaseSettingsLoad.Start();

			// The thread joined first is the one whose result the next lines read.
			this.startupProgress.UpdateStatus("Loading User Database Settings", 40);
            userDatabaseSettingsLoad.Join();
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Finished LoadUserDatabaseSettings");
            
            // Read only after userDatabaseSettingsLoad.Join, because LoadUserDatabaseSettings fills
            // UserDatabaseSettings.
            this.FullScreenMode = Settings.ApplicationGlobal.UserDatabaseSettings.FullScreenMode;

            // The main panel is shown once user database settings are in place.
            this.panelMainForm.Show();
            // Without a selected database the split container is hidden and the toolbar disabled,
            // leaving only the outer window visible.
            if (!Settings.ApplicationGlobal.User.HasDatabaseSelected(Settings.ApplicationGlobal.ApplicationConstants.ApplicationType))
            { // if the user hasn't selected a database the window should now be see through
                this.splitContainer1.Visible = false;
                this.toolStripMain.Enabled = false;
            }
            
            this.startupProgress.UpdateStatus("Loading Application Database Settings", 44);
            applicationDatabaseSettingsLoad.Join();
            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Finished LoadApplicationDatabaseSettings");

            // The logged-in broadcast is sent only after the application database settings thread
            // has been joined.
            Settings.ApplicationGlobal.ProgramMultiCaster.SendUserLoggedInMessage();

            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling UpdatePostingDateDisplay");
            this.UpdatePostingDateDisplay();

            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling UpdateInterestDateDisplay");
            this.UpdateInterestDateDisplay();
			
			// The interest-date button and its separator are made visible only when
			// Startup.ShowInterestDate returns true.
			if (Startup.ShowInterestDate())
			{
                this.interestDateToolStripButton.Visible = true;
				this.tsbInterestSeparator.Visible = true;
			}

            // The button's colour is captured before the flash timer starts, so the value stored
            // is the colour before any flashing.
            this.origPostDateBackColor = this.systemDateToolStripButton.BackColor;
            this.flashPostDateTimer.Interval = 1000; // 1000ms is 1 second.
            this.flashPostDateTimer.Tick += new EventHandler(this.FlashPostDateTimer_Tick);
            this.flashPostDateTimer.Start();

			this.checkEmailErrorsTimer.Interval = 60000; // 1 minute
			this.checkEmailErrorsTimer.Tick += new EventHandler(this.CheckEmailErrors_Tick);
			this.checkEmailErrorsTimer.Start();

			// Joined only here, so the user application settings load overlaps the timer and
			// display setup above.
			userApplicationSettingsLoad.Join();

            this.startupProgress.UpdateStatus("Verifying Shared Database Connections", 49);

            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Verifying shared database settings");
            // For the demo database with no shared group set, the group list is loaded and the
            // group is set to "none"; any failure is swallowed and startup goes on.
            if (this._UseFirstLoadDatabase && Settings.ApplicationGlobal.ApplicationDatabaseSettings != null && string.IsNullOrEmpty(Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName))
            {
                // The shared db group data was not set, so we're going to defualt it to none.  This will fix issues when upgrading to a newer version of the program that introduced the shared db configuration.
                try
                {
                    MelveTor.SharedDataBaseGroups.SharedDBGroupsManager sharedDBGroupsManagerObj = new MelveTor.SharedDataBaseGroups.SharedDBGroupsManager(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
                    sharedDBGroupsManagerObj.LoadSharedDBGroups();
                    Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME;
                }
                catch
                {
                }
            }

            Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling ApplicationGlobal.ApplicationDatabaseSettings.LoadSharedDBsForCurrentGroup");
            // Loads the shared databases for the current group through the admin connection
            // information bound earlier in this method.
            Settings.ApplicationGlobal.ApplicationDatabaseSettings.LoadSharedDBsForCurrentGroup(Settings.ApplicationGlobal.AdministrationSettings.DbInfo);

            if (!this._UseFirstLoadDatabase)
            {
                // Don't do this on demo db because it could desync certain tables in the program that we want to keep in sync.
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling VerifySharedDatabaseConnections");
                this.VerifySharedDatabaseConnections();
            }

            // bank module is installed and the program's data is linked to it but there's no actual database for it. go ahead and start it up anyways so that we can configure it to either an existing database or a new bank database
            if (MelveTor.Settings.ApplicationDatabaseSettings.BankModuleIsSeperateDatabase && this._UseFirstLoadDatabase && MelveTor.ProgramLinking.ExternalApplicationObjects.LinkedApplicationSupported(Settings.ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankManager))
            {
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "In specific logic for ApplicationDatabaseSettings.BankModuleIsSeperateDatabase");
                string dbFolder = Settings.ApplicationGlobal.DatabaseSettings.DataFolder;
                string dbServer = Settings.ApplicationGlobal.DatabaseSettings.DatabaseServer;
                // Connection details point at a fixed example bank database on the current server
                // and data folder.
                MelveTor.Data.DatabaseConnectionInformation bankInfo = new MelveTor.Data.DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.BankManager, dbServer, "Examples_Bank", "", "", dbFolder);
                // The current group name is saved here because the loop below overwrites it while
                // it links each group.
                string progShareName = Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;

                MelveTor.SharedDataBaseGroups.SharedDBGroupsManager sharedDBGroupsManagerObj = new MelveTor.SharedDataBaseGroups.SharedDBGroupsManager(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
                sharedDBGroupsManagerObj.LoadSharedDBGroups();

                List<string> groups = sharedDBGroupsManagerObj.GetSharedDBGroupNames();
                // For each group, the current group is switched to it and the example bank
                // database is linked if the bank lookup finds no row, no database name or an
                // unlinked entry; a group with a linked bank keeps it.
                foreach (string sharedDBName in groups)
                {
                    // set it to Bank Examples if it doesn't already have something selected.  Normal users will be able to get to the bottom, super user is at the top and will result in a blank Examples_Bank group db
                    SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow currBankInfo = Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(ApplicationType.BankManager, Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
                    if (currBankInfo == null || string.IsNullOrEmpty(currBankInfo.databaseName) || currBankInfo.isLinked == 0)
                    {
                        Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = sharedDBName;
                        Settings.ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabaseForApplication(ApplicationType.BankManager, bankInfo, Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, true);
                    }
                }

                // With no group saved beforehand, the default group is preferred, then the first
                // listed group; if the list is empty the name left by the loop stays.
                if (string.IsNullOrEmpty(progShareName))
                {
                    // If it's a new setup then go ahead and use the default group as preference, or fallback to the first one.
                    if (groups.Contains(ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME))
                    {
                        Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME;
                    }
                    else if (groups.Count > 0)
                    {
                        Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = groups[0];
                    }
                }
                else
                {
                    Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = progShareName;
                }
                // The example bank database is linked again for the chosen group, and the settings
                // are then saved.
                Settings.ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabaseForApplication(ApplicationType.BankManager, bankInfo, Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, true);
                BaseSettingsManager.Save(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
            }

            if (!IsSilentLogin())
            {
                Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling CheckForAuxilliarySchemaChanges");
                // Auxiliary schema changes are checked only for logins that are not silent.
                this.CheckForAuxilliarySchemaChanges();
            }
            
			// The bank backup and new-bank menu items stay visible only when the bank module is a
			// separate database and bank linking is supported for this application type.
			if (!MelveTor.Settings.ApplicationDatabaseSettings.BankModuleIsSeperateDatabase || !MelveTor.ProgramLinking.ExternalApplicationObjects.LinkedApplicationSupported(Settings.ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankManager))
			{
				this.backupToBlankBankToolStripMenuItem1.Visible = false;
				this.backupToDemoBankToolStripMenuItem1.Visible = false;
				this.tsiNewBanksDatabase.Visible = false;
			}
            
            // The activity log manager is created and started once; on later sign-ins, such as
            // after changing databases, it is only told to refresh.
            if( Settings.ApplicationGlobal.ActivityLogManager == null)
            { // if it's null then we want to create an instance and start it
                Settings.ApplicationGlobal.ActivityLogManager = new Database.ActivityLogManager();
                Settings.ApplicationGlobal.ActivityLogManager.Start();
            }
            else
            { // if it's not null then lets update it to include recent changes, mainly when the user changes a database.
                Settings.ApplicationGlobal.ActivityLogManager.UpdateActivityLogsAsync();
            }

            // The reminder needs both the application-constant flag and the user's backup-approval
            // setting.
            if (Settings.ApplicationGlobal.ApplicationConstants.PromptForBackUserEmailSetting && Settings.ApplicationGlobal.UserApplicationSettings.SendApprovalEmailsToBackupUser)
            { // If the user logs in and they are set to send approval to backup users let them know in case they really want to.
                // Without a date range the prompt always shows; with one it shows only when the
                // current time lies inclusively between the start and end dates.
                if(Settings.ApplicationGlobal.UserApplicationSettings.UseEffectiveDateRangeForApprovalEmails == false || (DateTime.Now >= Settings.ApplicationGlobal.UserApplicationSettings.StartDateForUsingApprovalEmails.Value && DateTime.Now <= Settings.ApplicationGlobal.UserApplicationSettings.EndDateForUsingApprovalEmails.Value))
				{// only show this if we aren't using a date range at all or we are within it
                    DialogResult res = BMessageBox.Show("You are currently set to send all approvals emails to your backup approval users.  Would you like to turn this off?", "Backup User Email Set", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
                    // Yes turns the setting off and saves it; a failed save is ignored, so the
                    // change may last only for this session.
                    if (res == DialogResult.Yes)
                    {
                        Settings.ApplicationGlobal.UserApplicationSettings.SendApprovalEmailsToBackupUser = false;
                        try
                        {
                            BaseSettingsManager.Save(Settings.ApplicationGlobal.UserApplicationSettings);
                        }
                        catch
                        { 
                            // don't really need to do anything.
                        }
                    }
                }
            }
        }
    }
}
