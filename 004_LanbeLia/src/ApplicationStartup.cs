namespace LanbeLia
{
    using LanbeLia.Controls;
    using LanbeLia.Controls.Base;
    using LanbeLia.Controls.Common;
    using LanbeLia.Data.SqlClient;
    using LanbeLia.Database;
    using static LanbeLia.Database.BackupDatabase;
    using static LanbeLia.Database.RestoreDatabase;
    using LanbeLia.Dialog.Base;
    using LanbeLia.Dialog.Common;
    using LanbeLia.Dialog.Internal;
    using LanbeLia.Interfaces;
    using LanbeLia.Net;
    using LanbeLia.Reporting;
    using LanbeLia.Security;
    using LanbeLia.Settings;
    using LanbeLia.TechSupportUtilities;
    using LanbeLia.Tools;
    using LanbeLia.Toast;
    using LanbeLia.UserInterface;
    using LanbeLia.UserManagement;
    using LanbeLia.UserManagement.Forms;
    using MelveTor;
    using MelveTor.Data;
    using MelveTor.Data.Auditing;
    using MelveTor.Data.SqlClient;
    using MelveTor.DataBase;
    using MelveTor.DataSets;
    using MelveTor.ProgramLinking;
    using MelveTor.RecordManagement;
    using MelveTor.Reporting;
    using MelveTor.SharedDataBaseGroups;
    using MelveTor.Security.User;
    using MelveTor.Tools;
    using MelveTor.TableViewInformation;
    using MelveTor.Settings;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.ComponentModel;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Text;
    using System.Transactions;
    using System.Windows.Forms;
    using System.Data.SqlClient;

    /// <summary>An application startup abstract class for performing startup routines</summary>
    public abstract class ApplicationStartup
    {
        #region Constructor And Member Variables

        /// <summary>Member variable for MainForm Property</summary>
        private LanbeLia.Interfaces.IMainForm _MainForm;
        /// <summary>Member variable for KeyPressManager Property</summary>
        private KeyPressManager _KeyPressManager;

        /// <summary>The administrative database schema checker</summary>
        protected AdminDatabaseSchemaChecker _AdminDatabaseChecker;

        /// <summary>Constructor</summary>
        public ApplicationStartup()
        {
            this.CreateDummyInstantiations();
        }

        #endregion

        #region Public Properties

        /// <summary>Property for checking whether to show the Audit summary table or not</summary>
        private bool _ShowAuditSummaryTable = true;

        /// <summary>Sets/Gets whether the Audit summary table should be shown or not</summary>
        public bool ShowAuditSummaryTable
        {
            get
            {
                return _ShowAuditSummaryTable;
            }
            set
            {
                if (_ShowAuditSummaryTable == value)
                {
                    return;
                }

                _ShowAuditSummaryTable = value;
            }
        }

        /// <summary>Property for setting/getting the MainForm of the application</summary>
        public IMainForm MainForm
        {
            get
            {
                return _MainForm;
            }
            set
            {
                if (_MainForm == value)
                {
                    return;
                }

                _MainForm = value;
            }
        }

        /// <summary>Property for setting/getting the KeyPressManager</summary>
        public KeyPressManager KeyPressManager
        {
            get
            {
                return _KeyPressManager;
            }
            set
            {
                if (_KeyPressManager == value)
                {
                    return;
                }

                _KeyPressManager = value;
            }
        }

        /// <summary>Property for a mapping of view names to their respective tables</summary>
        private Dictionary<string, string> _ViewNameToTableNameDictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>Gets the ViewNameToTableNameDictionary for mapping view names to their respective tables</summary>
        public Dictionary<string, string> ViewNameToTableNameDictionary
        {
            get
            {
                return _ViewNameToTableNameDictionary;
            }
        }

        /// <summary>Property for a mapping of RecordControl names to their respective tables</summary>
        private Dictionary<string, List<string>> _RecordControlToTableViewDictionary = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>Gets the RecordControlToTableViewDictionary for mapping record controls to their respective tables</summary>
        public Dictionary<string, List<string>> RecordControlToTableViewDictionary
        {
            get
            {
                return _RecordControlToTableViewDictionary;
            }
        }

        /// <summary>Property for table view names</summary>
        private List<string> _TableViewNames = new List<string>();

        /// <summary>Gets the TableViewNames</summary>
        public List<string> TableViewNames
        {
            get
            {
                return _TableViewNames;
            }
        }

        /// <summary>Property for the dictionary of views for the application</summary>
        private Dictionary<string, IMainControl> _ViewDictionary = new Dictionary<string, IMainControl>();

        /// <summary>Gets the ViewDictionary</summary>
        public virtual Dictionary<string, IMainControl> ViewDictionary
        {
            get
            {
                return _ViewDictionary;
            }
        }

        /// <summary>Dictionary used to map tool strip menu items to their associated views when they are clicked.</summary>
        private Dictionary<ToolStripItem, IMainControl> dictToolStripViews = new Dictionary<ToolStripItem, IMainControl>();

        #endregion

        #region "Events"

        /// <summary>
        /// Gets the report manager
        /// </summary>
        /// <returns>Interface to the report manager</returns>
        public abstract LanbeLia.Interfaces.IReportManager GetReportManager();

        /// <summary>
        /// Gets the tree user control
        /// </summary>
        /// <returns>The tree user control</returns>
        public abstract UserControl GetTreeUserControl();

        /// <summary>Sets the application constants</summary>
        public abstract void SetApplicationConstants();

        /// <summary>Loads the standard reports</summary>
        public abstract void LoadReports();

        /// <summary>
        /// Loads the application settings
        /// </summary>
        public abstract void LoadApplicationSettings();

        /// <summary>
        /// Loads the user application settings
        /// </summary>
        public abstract void LoadUserApplicationSettings();

        /// <summary>
        /// Loads the user database settings
        /// </summary>
        public abstract void LoadUserDatabaseSettings();

        /// <summary>
        /// Loads the application database settings
        /// </summary>
        public abstract void LoadApplicationDatabaseSettings();

        /// <summary>
        /// Loads the security categories for the application.
        /// </summary>
        protected abstract void LoadSecurityCategories();

        /// <summary>
        /// Gets the form type used to show the GIS view for a single parcel.
        /// </summary>
        /// <returns>The form type to use, or <c>null</c></returns>
        public virtual Type OnGetSingleParcelGisViewForm()
        {
            return null;
        }

        /// <summary>
        /// Gets an override to the base search dialog to be shown with certain table types
        /// </summary>
        /// <param name="tableInformation">The table information representing the table being searched on</param>
        /// <returns>The custom search dialog type requested, or <c>null</c></returns>
        public virtual Type OnGetAlternateSearchDialogType(TableInformation tableInformation)
        {
            return null;
        }

        /// <summary>
        /// An event that will be thrown when the specified data grid favorite is to be modified
        /// </summary>
        /// <param name="gridFavorite">The data grid favorite that is to be changed</param>
        /// <remarks>This can be overidden by each application type</remarks>
        public virtual void OnModifyDataGridFavorite(LanbeLia.UserInterface.DataGridFavoriteItem gridFavorite)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Event that will be thrown when report conditions are modified.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="control1"></param>
        /// <param name="control2"></param>
        public virtual void OnModifyReportConditionControls(DataColumn column, ref Control control1, ref Control control2)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Event that will be thrown when report conditions are modified.
        /// </summary>
        /// <param name="condition"></param>
        public virtual void OnModifyReportCondition(FilterCondition condition)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Called when the current database is changed.  This will allow an application to clean up any variables
        /// that might have been stored relative to the current database.
        /// </summary>
        public virtual void OnBeforeDatabaseChanged()
        {
            // This method intentionally left empty.
        }

        /// <summary>This method provides a location where the user interface can perform additional saving at specific exit times</summary>
        /// <remarks>This routine is called from the main form before any specific routines have been called.</remarks>
        public virtual void DoAdditionalSavingOnExitBeforeSettingsSaved()
        {
            // This method intentionally left empty.
        }

        /// <summary>This method provides a location where the user interface can perform additional saving at specific exit times</summary>
        /// <remarks>This routine is called from the main form before the system has shutdown, but after all program routines have run.</remarks>
        public virtual void DoAdditionalSavingOnExit()
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Notifies the system that it is about to quit the app, so it can update the last access file.
        /// </summary>
        /// <remarks>
        /// This allows the network service to lock the password file to make sure no new users are allowed in to the 
        /// system until the update is installed.
        /// </remarks>
        public virtual void NotifyAboutToQuitForUpdate()
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// A method that is called right before the Run Update process restarts the application.
        /// </summary>
        /// <returns>A flag indicating whether the update should continue or not.</returns>
        public virtual bool DoAdditionalWorkBeforeRunUpdate()
        {
            return true;
        }

        /// <summary>
        /// Gets the location of the key file used for the internet services assemblies.
        /// </summary>
        /// <returns>The key file location, or string.Empty if none.</returns>
        public virtual string GetInternetServicesAssemblyKeyFileLocation()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the list of internet services assemblies that should be copied for server purposes.
        /// </summary>
        /// <returns>The list of assemblies to copy.</returns>
        public virtual List<string> GetInternetServicesAssembliesToCopy()
        {
            return new List<string>();
        }

        /// <summary>
        /// Checks whether the application uses internet services or not.
        /// </summary>
        /// <returns>A flag indicating whether the application uses internet services or not.</returns>
        public virtual bool IsUsingInternetServices()
        {
            return false;
        }

        /// <summary>
        /// Allows an application to perform its own copying of the NORDEVEX files.
        /// </summary>
        /// <returns>A flag indicating whether the application handled the copying or not.</returns>
        public virtual bool CustomCopyNordevexFiles()
        {
            return false;
        }

        /// <summary>
        /// Called after a new database has been created.
        /// </summary>
        /// <param name="databaseName">The name of the new database.</param>
        /// <param name="connectionInfo">The connection information of the new database.</param>
        public virtual void OnNewDatabaseCreated(string databaseName, DatabaseConnectionInformation connectionInfo)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Gets the file name of a blank database file to use for this application should the app want to use a different one.  Should only
        /// be used by 3rd parties, the standard applications should use the standard process to fetch the right file.
        /// </summary>
        /// <returns>The FQP of the blank DB file, or string.Empty if none specified</returns>
        public virtual string GetAlternateBlankDbFileName()
        {
            // This method intentionally left empty.
            return string.Empty;
        }

        /// <summary>Provides the receiving object the opportunity to modify the message before processing occurs.</summary>
        /// <param name="message">The message that is being processed</param>
        /// <returns>A flag indicating whether to allow normal processing to occur or not.</returns>
        public virtual bool OnProcessToastMessage(BroadcastedMessage message)
        {
            return true;
        }

        /// <summary>
        /// A method that returns a <see cref="KeyPressManager"/> instance, that way it can be overwritten in a derived class in case a derived <see cref="KeyPressManager"/> is needed.
        /// </summary>
        /// <param name="sender">The Form that is the sender.</param>
        /// <returns>A new instance of <see cref="KeyPressManager"/></returns>
        public virtual KeyPressManager OnGetNewKeyPressManager(BRALANORForm sender)
        {
            return new KeyPressManager();
        }

        /// <summary>
        /// A method that is called when the advance user security setup control has been requested.
        /// </summary>
        /// <param name="recordView">The record view that needs the advanced security control setup, or <c>null</c></param>
        /// <returns>The advanced user security setup to use, or <c>null</c> if none</returns>
        public virtual AdvancedUserSecuritySetupBase OnAdvancedUserSecuritySetupRequested(IRecordView recordView)
        {
            return null;
        }

        #endregion

        #region "Routines"

        /// <summary>The event fired when the timer for updates is checked</summary>
        private const int DB_CHECK_TIMER = 600000; // 10 minutes

        /// <summary>The event fired when the timer for network updates is checked</summary>
        private const int NETWORK_CHECK_TIMER = 300000; // 5 minutes

        /// <summary>This method creates dummy instantiations of classes that need to be serializable for the remoting system</summary>
        protected virtual void CreateDummyInstantiations() { }

        #region Events

        #region Toolbar, Menu, Tree, View

        /// <summary>This method is called when the toolbar is clicked to request saving routines</summary>
        /// <param name="activeViewControl">The selected view control</param>
        /// <param name="buttonName">The button that was pressed</param>
        /// <returns>A flag indicating whether processing should continue or not</returns>
        protected virtual bool SaveOnToolbarClick(IMainControl activeViewControl, string buttonName)
        {
            if (!activeViewControl.RequestSave())
            {
                return false;
            }

            return true;
        }

        #endregion //Toolbar, Menu, Tree, View

        #region "Database"

        /// <summary>
        /// This routine should be called before a RestoreDatabase operation begins to allow the user interface the necessary time
        /// to process any necessary shutdown events.
        /// </summary>
        /// <remarks>This routine is only called when performing a RestoreAll operation</remarks>
        public virtual void OnBeforeRestoreDatabase()
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// This routine should be called after a RestoreDatabase operation has completed to allow the user interface the necessary time
        /// to update the active database and finish processing on a shutdown event.
        /// </summary>
        /// <remarks>This routine is only called when performing a RestoreAll operation</remarks>
        public virtual void OnAfterRestoreDatabase()
        {
            // This method intentionally left empty.
        }

        #endregion //Database

        #region "Login Methods"

        /// <summary>
        /// Fires when a user has logged out of the program, allows the application to cleanup any variables that were set in memory
        /// so that the next user doesn't have access to those variables.
        /// </summary>
        public virtual void OnAfterLogOut()
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Fires when a user is about to log out of the program, allows the application to cleanup any variables before the current user instance
        /// variables are tore down.
        /// </summary>
        public virtual void OnBeforeLogOut()
        {
            // This method intentionally left empty.
        }
        #endregion //Login Methods

        #region "Database Backup"

        /// <summary>
        /// This event will be fired when the backup to disk process is finished, and allows
        /// the user interface to update the UI and whatnot.
        /// </summary>
        public virtual void OnAfterBackupDatabase()
        {
            // This method intentionally left empty
        }

        /// <summary>
        /// This event will be fired right before the backup to disk process begins, and allows
        /// the user interface to update the UI and whatnot.
        /// </summary>
        public virtual void OnBeforeBackupDatabase(BeforeBackupEventArgs e)
        {
            // This method intentionally left empty
        }

        #endregion //Database Backup


        /// <summary>
        /// A method that can be overridden to allow applications to initialize settings for the login object.
        /// </summary>
        /// <param name="login">The login object to initialize settings for.</param>
        public virtual void InitializeLogin(Login login)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Display a tech support utility and walk the user through the options.
        /// </summary>
        public virtual void ShowTechnicalSupportUtility()
        {
            var pickerForTechSupportUtilities = new UtilityPickerManager<Utility>(UtilityManager.Utilities);
            KeyValuePair<string, Utility> toRun = pickerForTechSupportUtilities.PickUtilityToRun();
            // A cancelled picker returns a pair with a null value, and nothing runs.
            if (toRun.Value != null)
            {
                try
                {
                    toRun.Value.Run();
                    // The audit record is written only after the utility finishes without
                    // throwing.
                    AddAuditRecordForUtility(toRun.Key);
                }
                catch (Exception e)
                {
                    BMessageBox.ShowError("Error running tech support utility.");
                }
            }
        }

        /// <summary>
        /// Add an audit record when the user runs a tech support utility.
        /// </summary>
        /// <param name="utilName">Util name</param>
        protected static void AddAuditRecordForUtility(string utilName)
        {
            // Opening the audit list itself is not audited.
            if (utilName == "View Tech. Support Audit List")
            {
                return;
            }

            AuditRecord auditRecord = new AuditRecord();
            auditRecord.AuditDate = DateTime.Now;
            auditRecord.AuditType = AuditTypes.Custom;
            // The record is not tied to a specific row, so the reference id is zero.
            auditRecord.ReferenceId = 0;
            auditRecord.ReferenceTable = "TechSupportUtility";
            auditRecord.Description = "Tech. Support Utility - " + utilName;
            auditRecord.UserName = ApplicationGlobal.User.Username;
            AuditManager.InsertAuditRecord(auditRecord, ApplicationGlobal.DatabaseSettings.ConnectionInformation);
        }

        #endregion //Events

        #region Startup & Initialization

        /// <summary>
        /// Whether the show post date property is enabled or note.  Journal processing will enter the post date.
        /// </summary>
        /// <returns>The flag for entering post date.</returns>
        public virtual bool ShowPostDate()
        {
            return true;
        }

        /// <summary>
        /// A method that can be used to indicate whether the user database should use interest date or not.
        /// </summary>
        /// <returns>The flag for using interest date or not.</returns>
        public virtual bool ShowInterestDate()
        {
            return false;
        }

        /// <summary>
        /// A method that can be used to indicate whether the user database should use interest date or not.
        /// </summary>
        /// <returns>The flag for using interest date or not.</returns>
        public virtual bool UseUserDatabaseSpecificInterestDate()
        {
            return true;
        }

        /// <summary>
        /// A method that can be used to indicate whether the user database should use post date or not.
        /// </summary>
        /// <returns>The flag for using post date or not.</returns>
        public virtual bool UseUserDatabaseSpecificPostDate()
        {
            return true;
        }

        /// <summary>Allows the application to perform additional initialization of the main form.</summary>
        public virtual void InitializeMainForm()
        {
            // This method intentionally left empty.
        }

        /// <summary>Initialize the network update timer</summary>
        public virtual void InitializeNetworkUpdateTimer()
        {
            if (networkUpdateTimer != null)
            {
                // The old timer is unhooked and disposed before the new one is created, so
                // re-initializing never leaves two timers firing.
                networkUpdateTimer.Tick -= this.networkUpdateTimer_Tick;
                networkUpdateTimer.Dispose();
            }

            networkUpdateTimer = new Timer();
            networkUpdateTimer.Interval = NETWORK_CHECK_TIMER;
            networkUpdateTimer.Tick += this.networkUpdateTimer_Tick;
            networkUpdateTimer.Enabled = true;
        }

        /// <summary>Fires each time the network update timer expires</summary>
        /// <param name="sender">The timer</param>
        /// <param name="e">Event arguments</param>
        protected virtual void networkUpdateTimer_Tick(object sender, EventArgs e)
        {
            this.CheckForUpdateForToast();
        }

        /// <summary>Shows toast window to remind the user about the update if they haven't already installed</summary>
        protected virtual void CheckForUpdateForToast()
        {
            // Do not run if the debugger is attached.
            if (Debugger.IsAttached)
            {
                return;
            }

            // Do not run if an internal license is present.
            if (ApplicationGlobal.License != null && 
                ApplicationGlobal.License.LicenseType == LicenseType.Internal)
            {
                return;
            }

            if (ApplicationGlobal.AdministrationSettings.DisableCheckForUpdateOnNetwork)
            {
                return;
            }

            // Check if an update is available and no update is running.
            ProgramUpdateTools.CompareResults compareResults = ProgramUpdateTools.CompareResults.ApplicationIsSame;
            string filename = ProgramUpdateTools.GetNetworkSetupFilename();
            // A failed version comparison shows nothing.
            if ((MainForm as MainForm).CompareSetupToProgramVersion(filename, out compareResults, true).Failed)
            {
                return;
            }

            // Show window if needed.
            if (compareResults == ProgramUpdateTools.CompareResults.ApplicationIsOlder)
            {
                // A new notice is not stacked while a previous one is still visible.
                if (this.toast == null || !this.toast.Visible)
                {
                    ApplicationUpdateToastControl toastInfo = new ApplicationUpdateToastControl(filename);
                    toastInfo.UpdateLinkClicked += this.toastInfo_UpdateLinkClicked;
                    this.toast = new ToastForm(toastInfo, "Northbridge Systems Update Notice", false);
                    this.toast.ShowWindow();
                }
            }
        }

        /// <summary>Do the update if the link on the toast window is pressed</summary>
        private void toastInfo_UpdateLinkClicked()
        {
            (MainForm as MainForm).RunUpdate(false);
        }

        /// <summary>Initialize the global schema timer</summary>
        public virtual void InitializeGlobalSchemaTimer()
        {
            // The same replacement rule as for the network update timer.
            if (globalSchemaTimer != null)
            {
                globalSchemaTimer.Tick -= this.globalSchemaTimer_Tick;
                globalSchemaTimer.Dispose();
            }

            globalSchemaTimer = new Timer();
            globalSchemaTimer.Interval = DB_CHECK_TIMER;
            globalSchemaTimer.Tick += this.globalSchemaTimer_Tick;
            globalSchemaTimer.Enabled = true;
        }

        /// <summary>Value of the globalSchemaTimer variable</summary>
        protected Timer globalSchemaTimer;
        /// <summary>Value of the networkUpdateTimer variable</summary>
        protected Timer networkUpdateTimer;

        /// <summary>Fires each time the database check timer expires</summary>
        /// <param name="sender">The timer</param>
        /// <param name="e">Event arguments</param>
        protected virtual void globalSchemaTimer_Tick(object sender, EventArgs e)
        {
            this.GlobalCheckForSchemaConflict();
        }

        /// <summary>Memeber variable for the toast window</summary>
        private ToastForm toast;

        /// <summary>
        /// Check if any schemas need to be updated.  This checks the admin, local and linked applications.
        /// </summary>
        /// <remarks>Overridden so each application can do its own additional checking of schemas.</remarks>
        protected virtual void GlobalCheckForSchemaConflict()
        {
            // Do not run if the debugger is attached.
            if (Debugger.IsAttached)
            {
                return;
            }
            
            // Do not run if an internal license is present.
            if (ApplicationGlobal.License != null && 
                ApplicationGlobal.License.LicenseType == LicenseType.Internal)
            {
                return;
            }

            string applicationMessage = string.Empty;

            // A conflict in this application's own database takes priority. When it exists, the
            // notice is shown and the linked databases are not checked on this tick.
            if (HasCurrentApplicationSchemaConflict())
            {
                applicationMessage = "Please click here to update the " + ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType) + " application as soon as possible.";
            }

            if (!string.IsNullOrEmpty(applicationMessage))
            {
                LanbeLia.Controls.Common.TaskbarNotifier toastMessageWindow = new LanbeLia.Controls.Common.TaskbarNotifier();

                toastMessageWindow.CloseClickable = true;
                toastMessageWindow.TitleClickable = false;
                toastMessageWindow.ContentClickable = true;
                toastMessageWindow.EnableSelectionRectangle = false;
                toastMessageWindow.KeepVisibleOnMousOver = true;
                toastMessageWindow.ReShowOnMouseOver = false;

                toastMessageWindow.SetBackgroundBitmap(Resource.ToastWindow, Color.FromArgb(255, 0, 0));
                toastMessageWindow.SetCloseBitmap(Resource.toastclose, Color.FromArgb(255, 0, 0), new Point(275, 8));
                toastMessageWindow.NormalContentColor = Color.Black;
                toastMessageWindow.HoverContentColor = Color.Black;
                toastMessageWindow.TitleRectangle = new Rectangle(20, 9, 205, 16);
                toastMessageWindow.ContentRectangle = new Rectangle(20, 25, 205, 60);
                toastMessageWindow.ContentClick += this.toastMessageWindow_Click;
                string title = ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType) + " Database Updated";
                // The same DB_CHECK_TIMER value that spaces the checks is also passed as a display
                // time here.
                toastMessageWindow.Show(title, applicationMessage, string.Empty, string.Empty, string.Empty, string.Empty, 500, DB_CHECK_TIMER, 500);
                return;
            }

            try
            {
                // Checking linked databases can deactivate links as a side effect. Any failure is
                // ignored so the timer keeps running.
                List<string> linkedConflicts = this.GetLinkedApplicationSchemaConflicts();

                if (linkedConflicts.Count > 0)
                {
                    LanbeLia.Controls.Common.TaskbarNotifier toastMessageWindow = new LanbeLia.Controls.Common.TaskbarNotifier();

                    toastMessageWindow.CloseClickable = true;
                    toastMessageWindow.TitleClickable = false;
                    toastMessageWindow.ContentClickable = false;
                    toastMessageWindow.EnableSelectionRectangle = false;
                    toastMessageWindow.KeepVisibleOnMousOver = true;
                    toastMessageWindow.ReShowOnMouseOver = false;

                    toastMessageWindow.SetBackgroundBitmap(Resource.ToastWindow, Color.FromArgb(255, 0, 0));
                    toastMessageWindow.SetCloseBitmap(Resource.toastclose, Color.FromArgb(255, 0, 0), new Point(275, 8));
                    toastMessageWindow.TitleRectangle = new Rectangle(50, 9, 205, 16);
                    toastMessageWindow.ContentRectangle = new Rectangle(50, 25, 205, 180);
                    string title = "Linked Database Updated";

                    // The title and the list text switch between singular and plural. For example,
                    // two conflicts give "Link disabled for the following apps: A, B".
                    if (linkedConflicts.Count > 1)
                    {
                        title = "Linked Databases Updated";
                    }

                    string linkedMessage = "Link disabled for the following app";

                    if (linkedConflicts.Count == 1)
                    {
                        linkedMessage += ": ";
                    }
                    else
                    {
                        linkedMessage += "s: ";
                    }

                    string appList = string.Empty;

                    // Joins the names with ", " and puts no separator before the first one.
                    foreach (string appName in linkedConflicts)
                    {
                        if (!string.IsNullOrEmpty(appList))
                        {
                            appList += ", ";
                        }

                        appList += appName;
                    }

                    linkedMessage += appList;
                    toastMessageWindow.Show(title, linkedMessage, string.Empty, string.Empty, string.Empty, string.Empty, 500, DB_CHECK_TIMER, 500);
                }
            }
            catch
            {
                // do nothing for now.
            }
        }

        /// <summary>
        /// A method that can be overriden to determine if the current application has schema changes that need to be applied.
        /// </summary>
        /// <returns>Whether there is a schema needed or not.</returns>
        protected virtual bool HasCurrentApplicationSchemaConflict()
        {
            bool needsSchemaUpdate = false;

            try
            {
                long actualSchemaMajor = -1;
                long actualSchemaMinor = -1;

                long expectedSchemaMajor = -1;
                long expectedSchemaMinor = -1;

                SchemaUpdateManager schemaUpdateManager = GetSchemaUpdateManager(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);

                // Applications that return no schema update manager never report a conflict.
                if (schemaUpdateManager != null)
                {
                    SchemaUpdateManager.GetVersionFromDatabase(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, ref actualSchemaMajor, ref actualSchemaMinor);

                    bool needsSchema = false;
                    schemaUpdateManager.GetHighestSupportedApplicationVersion(actualSchemaMajor, actualSchemaMinor, ref expectedSchemaMajor, ref expectedSchemaMinor, ref needsSchema);

                    // A conflict exists only when the database is newer than the highest version
                    // this program supports. For example, actual 5.3 with expected 5.2 is a
                    // conflict, while actual 5.2 with expected 5.3 is not.
                    if (expectedSchemaMajor < actualSchemaMajor ||
                        (expectedSchemaMajor == actualSchemaMajor && expectedSchemaMinor < actualSchemaMinor))
                    {
                        needsSchemaUpdate = true;
                    }
                }
            }
            catch
            {
                // do nothing
            }

            return needsSchemaUpdate;
        }

        /// <summary>Gets the list of linked applications that are.</summary>
        /// <returns>A list of linked applications.</returns>
        protected virtual List<string> GetLinkedApplicationSchemaConflicts()
        {
            List<string> badLinks = new List<string>();

            // Load the shared database groups.
            SharedDBGroupsManager manager = new SharedDBGroupsManager(ApplicationGlobal.AdministrationSettings.DbInfo);
            manager.LoadSharedDBGroups();

            // Fetch the shared databases that we are linked to.
            SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] sharedDatabases = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
            sharedDatabases = LanbeLia.Controls.MainForm.RemoveUnsupportedApplicationRows(sharedDatabases);

            foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow sharedDatabase in sharedDatabases)
            {
                SchemaChangesEventArgs needsSchemaChangesArgs = new SchemaChangesEventArgs();

                // Don't bother checking if it is deactivated already.
                if (sharedDatabase.isLinked == 0 ||
                    ApplicationGlobal.ApplicationDatabaseSettings.IsLinkDeactivated((ApplicationType)sharedDatabase.application))
                {
                    continue;
                }

                // Only application pairs that the external objects mark as schema-checked are
                // examined.
                if (!ExternalApplicationObjects.CheckApplicationForSchemaUpdates(ApplicationGlobal.ApplicationConstants.ApplicationType, sharedDatabase.application.ToType<ApplicationType>()))
                {
                    continue;
                }

                if (ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication((ApplicationType)sharedDatabase.application, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation) == null)
                {
                    continue;
                }

                // Call the SchemaChecker for the individual application to check for schema updates.
                SchemaCheckerBase linkedAppChecker = ExternalApplicationObjects.GetSchemaChecker((ApplicationType)sharedDatabase.application, ApplicationGlobal.ApplicationDatabaseSettings, ApplicationGlobal.AdministrationSettings.DbInfo, needsSchemaChangesArgs);

                if (linkedAppChecker == null)
                {
                    continue;
                }

                // The checker must point at the shared database's own connection before
                // CheckNeedsSchemaChanges runs. Otherwise it would check the wrong database.
                linkedAppChecker.DatabaseConnectionInformation = sharedDatabase.DbConnectionInfo;

                string reasonMessage = needsSchemaChangesArgs.ReasonMessage;

                if (string.IsNullOrEmpty(reasonMessage))
                {
                    reasonMessage = "The database needs to be updated via the latest version of " + ApplicationTypeStrings.GetAbbreviationString((ApplicationType)sharedDatabase.application);
                }

                if (linkedAppChecker.CheckNeedsSchemaChanges())
                {
                    // A schema difference that does not affect linked applications leaves the link
                    // active.
                    if (needsSchemaChangesArgs.ChangeAffectsLinkedApplications)
                    {
                        badLinks.Add(ApplicationTypeStrings.GetString((ApplicationType)sharedDatabase.application));
                        ApplicationGlobal.ApplicationDatabaseSettings.SetLinkDeactivated((ApplicationType)sharedDatabase.application, reasonMessage, needsSchemaChangesArgs.ActualDBVersion, needsSchemaChangesArgs.ExpectedDBVersion);
                    }
                }
            }

            return badLinks;
        }

        /// <summary>Start the application when the toast message recommends it</summary>
        /// <param name="sender">The toast message</param>
        /// <param name="e">Event arguments</param>
        private void toastMessageWindow_Click(object sender, EventArgs e)
        {
            (MainForm as MainForm).QuitProgram(false);

            // Restarts the same executable with the current user name as a command-line
            // argument; the new instance asks for the password at login.
            Process.Start(Process.GetCurrentProcess().ProcessName, "/u=" + ApplicationGlobal.User.Username);
        }

        /// <summary>
        /// Whether we should allow special processing of reports.
        /// </summary>
        public virtual void CustomizeReportMenu()
        {
            if (ApplicationGlobal.ApplicationConstants.UsePreviouslyGeneratedReports)
            {
                foreach (ToolStripItem toolStripItem in MainForm.ReportMenuItems)
                {
                    if (toolStripItem != null)
                    {
                        // The menu item is added at most once. Finding it by its text ends the
                        // method.
                        if (toolStripItem.Text == "Previously Generated Reports...")
                        {
                            return;
                        }
                    }
                }

                MainForm.ReportMenuItems.Add(new ToolStripSeparator());

                ToolStripMenuItem menuItemPreviously = new ToolStripMenuItem();
                menuItemPreviously.Text = "Previously Generated Reports...";
                menuItemPreviously.Click += this.PreviouslyGeneratedReports_Click;
                MainForm.ReportMenuItems.Add(menuItemPreviously);
            }
        }

        /// <summary>
        /// A method for determining whether the View menu should be customized and how
        /// </summary>
        public virtual void CustomizeViewMenu()
        {
            MainForm mainForm = MainForm as MainForm;
            int i = 0;
            foreach (ToolStripItem item in mainForm.ViewMenuItems)
            {
                // View menu items are inserted at the top in their original order, ahead of
                // existing items.
                mainForm.viewToolStripMenuItem.DropDownItems.Insert(i, item);
                i++;
            }
        }

        /// <summary>
        /// Checks to see if the Schema for the respective database is the same or not.  Allows
        /// the database to be updated BEFORE login on network client.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public virtual bool NeedSchemaChanges(SchemaChangesEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Checks to see if the Schema for the auxilliary/linked databases is the same or not.  Allows
        /// the databases to be updated BEFORE login on the network client.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public virtual bool NeedAuxilliarySchemaChanges(SchemaChangesEventArgs e)
        {
            // Load the shared database groups.
            SharedDBGroupsManager manager = new SharedDBGroupsManager(ApplicationGlobal.AdministrationSettings.DbInfo);
            manager.LoadSharedDBGroups();

            // Fetch the shared databases that we are linked to.
            SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] sharedDatabases = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);

            // A null or empty group means there is nothing to check, so no update is requested.
            if (sharedDatabases == null || sharedDatabases.Length == 0)
            {
                return false;
            }

            sharedDatabases = LanbeLia.Controls.MainForm.RemoveUnsupportedApplicationRows(sharedDatabases);

            foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow sharedDatabase in sharedDatabases)
            {
                // Don't bother checking if it is deactivated already.
                if (sharedDatabase.isLinked == 0)
                {
                    continue;
                }
                
                if (!ExternalApplicationObjects.CheckApplicationForSchemaUpdates(ApplicationGlobal.ApplicationConstants.ApplicationType, sharedDatabase.application.ToType<ApplicationType>()))
                {
                    continue;
                }

                if (ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication((ApplicationType)sharedDatabase.application, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation) == null)
                {
                    continue;
                }

                SchemaChangesEventArgs needsSchemaChangesArgs = new SchemaChangesEventArgs();

                // Call the SchemaChecker for the individual application to check for schema updates.
                SchemaCheckerBase linkedAppChecker = ExternalApplicationObjects.GetSchemaChecker((ApplicationType)sharedDatabase.application, ApplicationGlobal.ApplicationDatabaseSettings, ApplicationGlobal.AdministrationSettings.DbInfo, needsSchemaChangesArgs);

                if (linkedAppChecker == null)
                {
                    continue;
                }

                linkedAppChecker.DatabaseConnectionInformation = sharedDatabase.DbConnectionInfo;

                try
                {
                    // With a debugger attached on certain machines, this first opens a connection
                    // with a one-second timeout. An unreachable linked server then fails fast, and
                    // the rethrow sends control to the catch below, which deactivates the link.
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        if (Environment.MachineName.ToLower().Contains("Harlow".ToLower()) ||
                            Environment.MachineName.ToLower().Contains("Penn".ToLower()))
                        {
                            try
                            {
                                string connectionString = linkedAppChecker.DatabaseConnectionInformation.ConnectionString + "; Connect Timeout=1";
                                using (LanbeLia.Data.SqlClient.LorreviaConnection conn = new LanbeLia.Data.SqlClient.LorreviaConnection(linkedAppChecker.DatabaseConnectionInformation.DBType, connectionString))
                                {
                                    conn.Open();
                                    conn.Close();
                                }
                            }
                            catch
                            {
                                throw;
                            }

                        }
                    }
                    if (linkedAppChecker.CheckNeedsSchemaChanges())
                    {
                        // A change that does not affect linked applications is skipped, and the
                        // link stays active.
                        if (!needsSchemaChangesArgs.ChangeAffectsLinkedApplications)
                        {
                            continue;
                        }
                        string reasonMessage = needsSchemaChangesArgs.ReasonMessage;

                        if (string.IsNullOrEmpty(reasonMessage))
                        {
                            reasonMessage = "The database needs to be updated via the latest version of " + ApplicationTypeStrings.GetAbbreviationString((ApplicationType)sharedDatabase.application);
                        }

                        // Only an internal license may choose to update the linked database. Every
                        // other license always has the link deactivated.
                        if ((ApplicationGlobal.License != null) &&
                            (ApplicationGlobal.License.LicenseType == LicenseType.Internal))
                        {
                            DialogResult result = BMessageBox.ShowYesNoQuestion("The database for '" + ApplicationTypeStrings.GetAbbreviationString((ApplicationType)sharedDatabase.application) + "' is older than what the current program expects.  Normally this would cause the link to be disabled, but because you have an internal program license you have the option to update the database instead.\n\nWould you like to update the linked database?  If you click no, the link will simply be disabled.");

                            if (result != DialogResult.Yes)
                            {
                                ApplicationGlobal.ApplicationDatabaseSettings.SetLinkDeactivated((ApplicationType)sharedDatabase.application, reasonMessage, needsSchemaChangesArgs.ActualDBVersion, needsSchemaChangesArgs.ExpectedDBVersion);
                            }
                            else
                            {
                                // Returning true stops checking the remaining links and tells the
                                // caller to run PerformAuxilliarySchemaChanges.
                                return true;
                            }
                        }
                        else
                        {
                            ApplicationGlobal.ApplicationDatabaseSettings.SetLinkDeactivated((ApplicationType)sharedDatabase.application, reasonMessage, needsSchemaChangesArgs.ActualDBVersion, needsSchemaChangesArgs.ExpectedDBVersion);
                        }
                           
                    }
                }
                catch (Exception ex)
                {
                    ErrorCode code = new ErrorCode(ex);
                    ApplicationGlobal.ApplicationDatabaseSettings.SetLinkDeactivated((ApplicationType)sharedDatabase.application, code.GetCombinedErrorString(), needsSchemaChangesArgs.ActualDBVersion, needsSchemaChangesArgs.ExpectedDBVersion);
                }
            }

            return false;
        }


        /// <summary>
        /// A method that can be overridden to determine if the current application has schema changes that need to be applied.
        /// </summary>
        /// <returns>The error code resulting from running the updates.</returns>
        public virtual ErrorCode PerformSchemaChanges()
        {
            return new ErrorCode(true);
        }

        /// <summary>
        /// Checks to see if the Schema for the respective database is the same or not.  Allows
        /// the database to be updated BEFORE login on network client.
        /// </summary>
        /// <returns>The error code resulting from running the updates.</returns>
        public virtual ErrorCode PerformAuxilliarySchemaChanges()
        {
            // Auxiliary schema updates run only for internal licenses. Every other license gets a
            // success code without touching any database.
            if (ApplicationGlobal.License == null)
            {
                return new ErrorCode(true);
            }

            if (!ApplicationGlobal.License.IsInternal())
            {
                return new ErrorCode(true);
            }

            // Load the shared database groups.
            SharedDBGroupsManager manager = new SharedDBGroupsManager(ApplicationGlobal.AdministrationSettings.DbInfo);
            manager.LoadSharedDBGroups();

            // Fetch the shared databases that we are linked to.
            SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] sharedDatabases = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);

            if (sharedDatabases == null || sharedDatabases.Length == 0)
            {
                return new ErrorCode(true);
            }

            sharedDatabases = LanbeLia.Controls.MainForm.RemoveUnsupportedApplicationRows(sharedDatabases);

            ErrorCode retVal = new ErrorCode(true);

            foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow sharedDatabase in sharedDatabases)
            {
                // Don't bother checking if it is deactivated already.
                if (sharedDatabase.isLinked == 0)
                {
                    continue;
                }

                if (ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication((ApplicationType)sharedDatabase.application, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation) == null)
                {
                    continue;
                }

                // Call the SchemaChecker for the individual application to check for schema updates.
                SchemaCheckerBase linkedAppChecker = ExternalApplicationObjects.GetSchemaChecker((ApplicationType)sharedDatabase.application, ApplicationGlobal.ApplicationDatabaseSettings, ApplicationGlobal.AdministrationSettings.DbInfo, new SchemaChangesEventArgs());

                if (linkedAppChecker == null)
                {
                    continue;
                }

                linkedAppChecker.DatabaseConnectionInformation = sharedDatabase.DbConnectionInfo;

                if (linkedAppChecker.CheckNeedsSchemaChanges())
                {
                    ErrorCode code = linkedAppChecker.PerformSchemaChanges();
                    // Errors from each linked database are combined, so one failure does not stop
                    // the remaining updates.
                    retVal.CombineErrorCode(code);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Any routines that need to occur after the login process are called from here.
        /// </summary>
        public virtual void CleanupUserRecords()
        {
        }

        /// <summary>
        /// Checks to see if the Schema for the Admin Database is the same or not.  Allows
        /// the database to be updated BEFORE login on network client.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool NeedAdminSchemaChanges(SchemaChangesEventArgs e)
        {
            // This must run before PerformAdminSchemaChanges, because that method uses the checker
            // created here.
            this._AdminDatabaseChecker = new AdminDatabaseSchemaChecker(e);
            this._AdminDatabaseChecker.DatabaseConnectionInformation = ApplicationGlobal.AdministrationSettings.DbInfo;

            if (this._AdminDatabaseChecker.CheckNeedsSchemaChanges())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks to see if the Schema for the Admin Database is the same or not.  Allows
        /// the databases to be updated BEFORE login on network client.
        /// </summary>
        /// <returns>The error code resulting from running the updates.</returns>
        public virtual ErrorCode PerformAdminSchemaChanges()
        {
            // The precondition is that NeedAdminSchemaChanges has already been called. Until then,
            // _AdminDatabaseChecker is null.
            return this._AdminDatabaseChecker.PerformSchemaChanges();
        }

        /// <summary>
        /// Loads the Windows user settings.
        /// </summary>
        public virtual void LoadWindowsUserSettings()
        {
            try
            {
                // A missing or unreadable settings file is not an error. Defaults are created and
                // written to the same path, so the next start finds the file.
                ApplicationGlobal.WindowsUserSettings = SettingsManager<WindowsUserSettings>.Load(MiscTools.GetUserDataPath() + "WindowsUserSettings.dat", true);
            }
            catch (Exception)
            {
                ApplicationGlobal.WindowsUserSettings = new WindowsUserSettings(MiscTools.GetUserDataPath() + "WindowsUserSettings.dat");
                SettingsManager<WindowsUserSettings>.Save(ApplicationGlobal.WindowsUserSettings, ApplicationGlobal.WindowsUserSettings.FileLocation, true);
            }
        }

        /// <summary>Load the menu items for views.</summary>
        public virtual void LoadMenuItems()
        {
            // Clear the menu.
            MainForm.RecordsMenuItems.Clear();
            MainForm.NavigationMenuItems.Clear();

            // Add all of the listed views.
            ToolStripMenuItem menuItem = null;

            foreach (KeyValuePair<string, IMainControl> selectedView in this.ViewDictionary)
            {
                menuItem = selectedView.Value.CreateMenuItem();
                // Only views whose menu has subitems are added. An empty or null menu is dropped.
                if (menuItem != null && menuItem.DropDownItems.Count > 0)
                {
                    // This is called before the item is added, so every leaf item is mapped to its
                    // view before it can be clicked.
                    this.AddMenuClickHandler(menuItem, selectedView.Value);
                    MainForm.RecordsMenuItems.Add(menuItem);
                }
            }

            MenuBuilder menuBuilder = new MenuBuilder();

            menuBuilder.AddMenuItem("&Previous Record", "View the previous record.", ToolBarImage.TbPrev, "Prev", ToolStripItemDisplayStyle.ImageAndText, Keys.PageUp);
            menuBuilder.AddMenuItem("&Next Record", "View the next record.", ToolBarImage.TbNext, "Next", ToolStripItemDisplayStyle.ImageAndText, Keys.PageDown);
            menuBuilder.AddMenuItem("&First Record", "View the first record.", ToolBarImage.First, "First", ToolStripItemDisplayStyle.ImageAndText, Keys.Home | Keys.Control);
            menuBuilder.AddMenuItem("&Last Record", "View the last record.", ToolBarImage.Last, "Last", ToolStripItemDisplayStyle.ImageAndText, Keys.End | Keys.Control);

            menuBuilder.AddSeperator();

            menuBuilder.AddMenuItem("&Search", "Search for a record.", ToolBarImage.Search, "Search", ToolStripItemDisplayStyle.ImageAndText, Keys.F3);
            menuBuilder.AddMenuItem("&Index", "Change the current sort index.", ToolBarImage.Index, "Index", ToolStripItemDisplayStyle.ImageAndText, Keys.I | Keys.Alt);

            // The quick search submenu appears only when it exists and holds at least one item.
            if (MainForm.QuickSearchMenu != null && MainForm.QuickSearchMenuItems.Count > 0)
            {
                menuBuilder.AddSeperator();
                menuBuilder.AddMenuItem(MainForm.QuickSearchMenu);
            }

            ToolStripItem[] navigationPaneItems = menuBuilder.GetMenu();

            foreach (ToolStripItem selectedItem in navigationPaneItems)
            {
                MainForm.NavigationMenuItems.Add(selectedItem);

                // Separators get no click handler.
                if (selectedItem is ToolStripMenuItem)
                {
                    this.AddMenuClickHandler(selectedItem, null);
                }
            }

            if (MainForm.NavigationMenu != null)
            {
                // The handler is removed before it is added, so repeated LoadMenuItems calls leave
                // exactly one subscription.
                MainForm.NavigationMenu.DropDownOpening -= NavigationMenu_DropDownOpening;
                MainForm.NavigationMenu.DropDownOpening += NavigationMenu_DropDownOpening;
            }
        }

        /// <summary>Adds the click event to a menu item, if it exists</summary>
        /// <param name="tsItem">The item to add the click event to</param>
        /// <param name="associatedView">The associated view, if it exists.</param>
        private void AddMenuClickHandler(ToolStripItem tsItem, IMainControl associatedView)
        {
            // Items with children are not clickable targets. The recursion attaches handlers only
            // to leaf menu items.
            if ((tsItem is ToolStripMenuItem) && (tsItem as ToolStripMenuItem).DropDownItems.Count > 0)
            {
                foreach (ToolStripItem item in (tsItem as ToolStripMenuItem).DropDownItems)
                {
                    if (item is ToolStripMenuItem)
                    {
                        this.AddMenuClickHandler(item, associatedView);
                    }
                }
            }
            else if (tsItem is ToolStripMenuItem)
            {
                (tsItem as ToolStripMenuItem).Click -= this.menuItem_Click;
                (tsItem as ToolStripMenuItem).Click += this.menuItem_Click;

                if (associatedView != null)
                {
                    // Dictionary.Add throws if the same item is registered twice, so each leaf may
                    // be mapped only once.
                    this.dictToolStripViews.Add(tsItem, associatedView);
                }
            }
        }

        /// <summary>Load the toolbars.</summary>
        public virtual void LoadToolbars()
        {
            ToolStrip tools = null;

            foreach (KeyValuePair<string, IMainControl> selectedView in this.ViewDictionary)
            {
                tools = selectedView.Value.CreateToolbar();
                if (tools != null)
                {
                    this.MainForm.AddToolstrip(selectedView.Key, tools, true);
                }
            }
        }

        /// <summary>
        /// Sets the toolbar to use for a designated view name.
        /// </summary>
        /// <param name="viewName">The name of the view.</param>
        public virtual void SetToolbar(string viewName)
        {
            // Views whose name contains "Tables" keep the current toolbar.
            if (viewName.Contains("Tables"))
            {
                return;
            }

            this.MainForm.CurrentToolbar = viewName;
            // The handler is removed and added again so each toolbar click is handled once,
            // however often SetToolbar runs.
            this.MainForm.ToolBar.ItemClicked -= this.ToolBar_ItemClicked;
            this.MainForm.ToolBar.ItemClicked += this.ToolBar_ItemClicked;
        }

        #region "Filling of TableDictionary Info"
        /// <summary>Fills the dictionary with TableInformation objects that represent the key fields, data table definition and sort column names.</summary>
        public virtual void FillTableInformationDictionary()
        {
            MelveTorTableDictionaryLoader.LoadDictionary(ApplicationGlobal.DatabaseSettings.ConnectionInformation, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.TableInformationDictionary, ApplicationGlobal.User, false, new string[0]);
            MelveTorTableDictionaryLoader.LoadLinkedTableDictionary(ApplicationGlobal.DatabaseSettings.ConnectionInformation, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.TableInformationDictionary, ApplicationGlobal.User, ApplicationGlobal.ApplicationConstants.ApplicationType, new string[0]);

            // The Users table always edits through UserEditForm, guarded by the user setup
            // security item. This applies only if the loaders produced a Users entry.
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey("Users"))
            {
                ApplicationGlobal.TableInformationDictionary["Users"].EditRecordFormType = typeof(UserEditForm);
                ApplicationGlobal.TableInformationDictionary["Users"].EditRecordSecurityItem = SecurityCategories.ProgramSetup.UserSetup;
            }
        }
        #endregion

        /// <summary>
        /// Format the current sort value to look good for the status bar.
        /// </summary>
        /// <param name="currentSortValue">Sort value to format.</param>
        /// <returns>The newly formatted sort value.</returns>
        public virtual string FormatCurrentSortValueForDisplay(object currentSortValue)
        {
            // Both DBNull and null display as an empty string.
            if (Convert.IsDBNull(currentSortValue) || currentSortValue == null)
            {
                return string.Empty;
            }

            if (currentSortValue.GetType() == typeof(DateTime))
            {
                // Dates are shown as month/day/year. For example, 3 July 2021 becomes
                // "07/03/2021".
                return currentSortValue.ToType<DateTime>().ToString("MM/dd/yyyy");
            }
            else
            {
                // ToolStrip text treats "&" as a mnemonic prefix, so it is doubled to show a
                // literal ampersand. For example, "A&B" becomes "A&&B".
                return currentSortValue.ToString().Replace("&", "&&");
            }
        }

        /// <summary>Called when the tree is loaded and ready.</summary>
        public virtual void OnTreeLoaded()
        {
            // This method intentionally left empty.
        }

        /// <summary>Loads the tree for the entire system.</summary>
        /// <remarks>This will clear the tree and add all of the items back</remarks>
        public virtual void LoadTree()
        {
            this.MainForm.Tree.Nodes.Clear();

            foreach (KeyValuePair<string, IMainControl> key in this.ViewDictionary)
            {
                // Only views that are not table views get their own root node, using image index
                // 9. Table views are collected by name instead and shown under Tables.
                if (!(key.Value is TableView))
                {
                    this.MainForm.Tree.Nodes.Add(key.Key, key.Key, 9, 9);
                }
                else
                {
                    if (!this.TableViewNames.Contains(key.Key))
                    {
                        // The banks table view is listed only when the application asks for it.
                        // When BanksTableView is null, no view is excluded.
                        if ((ApplicationGlobal.BanksTableView == null) || (key.Key != ApplicationGlobal.BanksTableView.TableName) || ApplicationGlobal.ApplicationConstants.AddBanksTableView)
                        {
                            this.TableViewNames.Add(key.Key);
                        }
                    }
                }
            }

            // The handler is removed and added again so reloading the tree does not select twice.
            this.MainForm.Tree.AfterSelect -= this.Tree_AfterSelect;
            this.MainForm.Tree.AfterSelect += this.Tree_AfterSelect;
        }

        /// <summary>
        /// Initializes the view dictionary for the system.
        /// </summary>
        /// <remarks>The routine is overridden so it can create custom views</remarks>
        public virtual void InitializeViewDictionary()
        {
            // Clear all of the tables's layer field memebers
            foreach (IMainControl mc in this.ViewDictionary.Values)
            {
                // Old views are disposed before the dictionary is cleared. The program setup
                // reference is nulled so nothing keeps using a disposed control.
                if (mc is IDisposable)
                {
                    (mc as IDisposable).Dispose();
                    if (mc.Equals(this.MainForm.ProgramSetupControl))
                    {
                        this.MainForm.ProgramSetupControl = null;
                    }
                }
                (MainForm as MainForm).RemoveToolstrip(mc.ControlName);
            }

            // Clear the lists of views
            this.ViewDictionary.Clear();
            this.TableViewNames.Clear();

            // A fresh manager is created on each call, so table view information from a previous
            // database is not reused.
            ApplicationGlobal.TableViewInformationManager = new TableViewInformationManager();

            bool journalSupported = false;

            if (ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.Journal))
            {
                journalSupported = true;
            }

            // Views that the user will access by default
            CreateTableViewInformation obj = new CreateTableViewInformation(ApplicationGlobal.TableViewInformationManager, ApplicationGlobal.TableInformationDictionary, ApplicationGlobal.ApplicationDatabaseSettings, ApplicationGlobal.User);
            // Every public parameterless method of CreateTableViewInformation is invoked by
            // reflection to register a view. A new public method with no parameters is called
            // automatically.
            MemberInfo[] theMembers = typeof(CreateTableViewInformation).GetMembers();

            // Go through each member of our given class and find the methods to call.
            for (int i = 0; i < theMembers.GetLength(0); i++)
            {
                if (theMembers[i].MemberType == MemberTypes.Method)
                {
                    MethodInfo method = typeof(CreateTableViewInformation).GetMethod(theMembers[i].Name);

                    if (method.IsConstructor == false && method.IsPublic)
                    {
                        // The JournalEntries view is created only when the application supports
                        // linking to Journal.
                        if (method.Name.Equals("JournalEntries", StringComparison.InvariantCultureIgnoreCase) && !journalSupported)
                        {
                            continue;
                        }

                        if (method.GetParameters().Length == 0)
                        {
                            method.Invoke(obj, null);
                        }
                    }                    
                }
            }
        }

        #endregion //Startup

        #region "Event Methods"

        /// <summary>
        /// This code is fired when a user double clicks on a certain record in the Audit summary view.  It opens the
        /// AuditTrail form for the given record
        /// </summary>
        /// <param name="selectedDataRow"></param>
        protected void auditTableView_RecordSelected(DataRow selectedDataRow)
        {
            this.OnAuditRecordSelected(selectedDataRow);
        }

        /// <summary>
        /// Called when a record is selected from the audit table.
        /// </summary>
        /// <param name="selectedDataRow"></param>
        public virtual void OnAuditRecordSelected(DataRow selectedDataRow)
        {
            // The row becomes the current Audit record before the trail form opens.
            ApplicationGlobal.TableInformationDictionary["Audit"].Update(selectedDataRow);
            AuditTrailType auditTrailType = AuditTrailType.RecordTable;
            string referenceTable = selectedDataRow["referenceTable"].ToType<string>();

            // A reference table with no table information is shown as a non-record audit trail.
            if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(referenceTable))
            {
                auditTrailType = AuditTrailType.NonRecordTable;
            }

            object ReferenceId = selectedDataRow["referenceId"];

            // Immediately show record auditing information.
            using (RecordAuditForm preview = new RecordAuditForm(auditTrailType, ApplicationGlobal.TableInformationDictionary["Audit"].ConnectionInformation, referenceTable, ReferenceId, false))
            {
                preview.ShowDialog();
            }
        }

        /// <summary>
        /// A method used for detremining what to include when quick search is clicked.
        /// </summary>
        /// <returns>List of quick search items.</returns>
        public virtual List<QuickSearchItem> GetQuickSearchItems()
        {
            return new List<QuickSearchItem>();
        }

        /// <summary>
        /// An event that is fired when a user clicks on an item in the quick search menu.
        /// </summary>
        /// <param name="clickedItem"></param>
        /// <returns></returns>
        public virtual bool OnQuickSearchItemClicked(QuickSearchItem clickedItem)
        {
            TableViewInformationBase info = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(clickedItem.DatabaseTable);

            // Tables without table view information cannot be quick searched, so the click is
            // reported as not handled.
            if (info == null)
            {
                return false;
            }

            // Possible match that we know about.
            string possibleMatch = string.Empty;

            // Will allow us to search for our column name from the index list in a case insensitive list

            SortedList<string, string> sl = info.GetIndexList();

            // If the database field exists in our list somewhere, still hit the next for loop so we can get the index value
            if (sl.ContainsValue(clickedItem.DatabaseField.ToLower()))
            {
                // Find the possible match
                foreach (KeyValuePair<string, string> kvp in sl)
                {
                    // The match ignores case and takes the first index whose column equals the
                    // field. Its display name is then used in the prompt.
                    if (kvp.Value.ToLower() == clickedItem.DatabaseField.ToLower())
                    {
                        possibleMatch = kvp.Key;
                        break;
                    }
                }
            }
            else
            {
                // A field that is not in the index list gets a label built from the field name
                // itself.
                possibleMatch = StringTools.ToTitleCase(StringTools.SpaceString(clickedItem.DatabaseField));
            }

            GetValue getValueDialog = null;

            try
            {
                // Setup the text for the get value dialog.
                string promptText = "Enter the " + possibleMatch + " you would like to search for:";
                string input = null;

                if (info.TableInformation.IndexColumns[clickedItem.DatabaseField].SearchMaskDelegate != null)
                {
                    input = info.TableInformation.IndexColumns[clickedItem.DatabaseField].SearchMaskDelegate();
                }

                // A fixed search mask overrides a mask returned by the delegate.
                if (!string.IsNullOrEmpty(info.TableInformation.IndexColumns[clickedItem.DatabaseField].SearchMask))
                {
                    input = info.TableInformation.IndexColumns[clickedItem.DatabaseField].SearchMask;
                }

                List<string> searchMasks = null;
                if (info.TableInformation.IndexColumns[clickedItem.DatabaseField].SearchMasksDelegate != null)
                {
                    searchMasks = info.TableInformation.IndexColumns[clickedItem.DatabaseField].SearchMasksDelegate();
                }

                Control customSearchControl = null;
                if (info.TableInformation.IndexColumns[clickedItem.DatabaseField].GetCustomSearchControl != null)
                {
                    object obj = info.TableInformation.IndexColumns[clickedItem.DatabaseField].GetCustomSearchControl(info.TableInformation.IndexColumns[clickedItem.DatabaseField], clickedItem.DatabaseField);
                    if (obj is Control)
                    {
                        customSearchControl = obj as Control;
                    }
                }

                // Dialog precedence is custom control, then a list of masks, then a single mask,
                // then a plain editor for the column's data type.
                if (customSearchControl != null)
                {
                    getValueDialog = new GetValue(promptText, customSearchControl, info.TableInformation.GetColumnDataTypes(clickedItem.DatabaseField).DataType);
                }
                else if (searchMasks != null)
                {
                    getValueDialog = new GetValue(promptText, searchMasks.ToArray());
                }
                else if (input != null)
                {
                    getValueDialog = new GetValue(promptText, input);
                }
                else
                {
                    getValueDialog = new GetValue(promptText, info.TableInformation.GetColumnDataTypes(clickedItem.DatabaseField).DataType);
                }

                getValueDialog.Text = "Quick Search";

                if (!String.IsNullOrEmpty(clickedItem.DefaultSearchValue))
                {
                    getValueDialog.Value = clickedItem.DefaultSearchValue;
                }

                getValueDialog.QuickMode = true;

                DialogResult result = getValueDialog.ShowDialog();

                // A cancelled dialog returns false and no search is run.
                if (result != DialogResult.OK)
                {
                    return false;
                }

                // Allow our application to override the node to select.
                string treeNodeToSelect = clickedItem.TreeNodeToSelect;
                this.OnGetQuickSearchNodeToSelect(ref treeNodeToSelect);

                this.SearchTable(clickedItem.DatabaseTable, treeNodeToSelect, clickedItem.DatabaseField, getValueDialog.Value);
            }
            finally
            {
                // The finally block disposes the dialog on every path, including the early return
                // after cancel.
                if (getValueDialog != null)
                {
                    getValueDialog.Dispose();
                    getValueDialog = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Select a tree node by its name and sets the active view
        /// </summary>
        /// <param name="viewName">The tree node name to select</param>
        /// <param name="focusMainControl">Focus the main control if the mouse has clicked on the tree node</param>
        public virtual void SetActiveControlView(string viewName, bool focusMainControl)
        {
            // Any name containing "Tables" maps to the single "Tables" view.
            if (viewName.Contains("Tables"))
            {
                viewName = "Tables";
            }

            if (!this.ViewDictionary.ContainsKey(viewName))
            {
                return;
            }

            // The tree user control is cleared before a new view becomes active.
            this.MainForm.TreeUserControl = null;

            IMainControl newControl = this.ViewDictionary[viewName];
            this.MainForm.SetActiveControlView(newControl, focusMainControl);
            if (newControl is ITreeTagView)
            {
                (newControl as ITreeTagView).SetTag(viewName);
            }
        }

        /// <summary>
        /// Gets the active view for the selected tree node.
        /// </summary>
        /// <returns>The main control for the selected node</returns>
        protected virtual IMainControl GetActiveView()
        {
            string key = this.GetNodeKey(this.MainForm.Tree.SelectedNode);

            // For the Tables node, the key becomes the table selected in the table view
            // sub-control.
            if (key.Contains("Tables"))
            {
                key = this.MainForm.TableViewSubControl.SelectedTable;
            }
            else if (key == "Program Setup")
            {
                return this.MainForm.ProgramSetupControl;
            }

            if (!this.ViewDictionary.ContainsKey(key))
            {
                return null;
            }

            return this.ViewDictionary[key];
        }

        /// <summary>
        /// Set the active view based on the tableview.
        /// </summary>
        /// <param name="tableViewName">Table view name.</param>
        /// <returns>The table view requested, or <c>null</c> if it doesn't exist</returns>
        public virtual TableView GetTableView(string tableViewName)
        {     
            // Sets the toolbar first, then looks up the view. An unknown name still changes the
            // toolbar.
            this.SetToolbar(tableViewName);
            return this.GetTableViewSkipToolbarActivation(tableViewName);
        }

        /// <summary>
        /// Set the active view based on the tableview skipping toolbar activation.  
        /// </summary>
        /// <param name="tableViewName">Table view name.</param>
        /// <returns>The table view requested, or <c>null</c> if it doesn't exist</returns>
        /// <remarks>This does not call SetToolbar and should be assument it will produce
        /// ioncorrect toolbars.  Use SetRecordTo to set the current record for a specific table view.</remarks>
        public TableView GetTableViewSkipToolbarActivation(string tableViewName)
        {
            if (!this.ViewDictionary.ContainsKey(tableViewName))
            {
                return null;
            }
            if (!(this.ViewDictionary[tableViewName] is TableView))
            {
                return null;
            }
            return (TableView)this.ViewDictionary[tableViewName];
        }

        /// <summary>
        /// A method that attempt to find a tableview name based on the table name being passed in.
        /// </summary>
        /// <remarks>If it doesn't exist, it simply returns the table name without changing it.</remarks>
        /// <param name="tableName">The name of the table to find a tableview.</param>
        /// <returns></returns>
        public string GetTableViewNameFromTableName(string tableName)
        {
            // Returns the first table view bound to the table. The comparison is an exact,
            // case-sensitive string match.
            IMainControl view = this.ViewDictionary.Values.Where(view1 => view1 is TableView && (view1 as TableView).TableName == tableName).FirstOrDefault();
            
            if (view != null)
            {
                return view.ControlName;
            }

            return tableName;
        }

        /// <summary>Determines if the application recognizes the journal code selected.</summary>
        /// <param name="journalCode">Selected journal code.</param>
        /// <returns>Whether the application recognizes the journal code or not.</returns>
        public virtual bool ApplicationRecognizesJournalCode(SystemJournalCodes journalCode)
        {
            // This method intentionally left empty.
            return false;
        }

        /// <summary>Opens the journal view associated with the selected journal code.</summary>
        /// <param name="journalDataRow">The associated journal row.</param>
        /// <returns>Flag as to whether this selected entry is supported or not.</returns>
        public virtual bool ViewAssociatedJournalRecord(DataRow journalDataRow)
        {
            // This method intentionally left empty.
            return false;
        }

        /// <summary>Used when fourth level buttons in program setup are complete and ready for the custom logic to go</summary>
        /// <param name="programSetupButton">The button that was clicked.</param>
        protected virtual void ProgramSetup_ButtonClicked(ProgramSetupButton programSetupButton)
        {
        }

        /// <summary>Fill the view to table name dictionary.</summary>
        protected virtual void FillViewNameToTableNameDictionary()
        {
        }

        /// <summary>
        /// A method that is responsible for getting the tech support utilities loaded into the system.
        /// This allows certain applications to override this and specify custom utilities if needed.
        /// </summary>
        public virtual void LoadTechSupportUtilities()
        {
            System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Begin LoadTechSupportUtilities");

            SystemTechSupportUtilities techSupport = new SystemTechSupportUtilities(MainForm, false);
            Dictionary<string, Type> techSupportUtilities = techSupport.GetTechSupportUtilities();

            foreach (KeyValuePair<string, Type> item in techSupportUtilities)
            {
                // Types that do not produce a Utility instance are skipped.
                Utility util = techSupport.CreateInstance(item.Value) as Utility;
                if (util != null)
                {
                    UtilityManager.AddUtility(util);
                }
            }

            System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, "End LoadTechSupportUtilities");
        }

        /// <summary>
        /// Find all of the possible additional filters to apply to user database tables.
        /// </summary>
        /// <returns>Dictionary of table names to key and values of filters to apply.`</returns>
        public virtual Dictionary<string, object> GetUserDatabaseTableAdditionalFilterDictionary()
        {
            Dictionary<string, object> filterDict = new Dictionary<string, object>();

            return filterDict;
        }

        #endregion //Event Methods

        #region "Misc Methods"

        /// <summary>
        /// Sets up the application by calling certain methods.
        /// </summary>
        public virtual void SetupApplication()
        {
            System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Calling CopyElevatedUserSettingsToApplication");

            // Copy the elevated security settings into the application database settings.
            CopyElevatedUserSettingsToApplication();
        }

        /// <summary>
        /// Gets the height that the images should sit inside the tree frame.
        /// </summary>
        /// <returns>The tall requested</returns>
        public virtual int GetTreeUserControlExtraPanelHeight()
        {
            return 0;
        }

        /// <summary>
        /// Adjust the height of the tree control based on adding on an extra panel.
        /// </summary>
        /// <param name="treeUserControl">The tree user control.</param>
        /// <param name="controlHeight">The initial control height.</param>
        /// <returns>The new control height</returns>
        public virtual int AdjustTreeControlHeight(Control treeUserControl, int controlHeight)
        {
            return controlHeight;
        }

        /// <summary>
        /// Gets an alternate tree user control
        /// </summary>
        /// <returns>The tree user control</returns>
        public virtual UserControl GetTreeUserControl2()
        {
            return null;
        }

        /// <summary>
        /// A method that returns a user control to be shown instead of a tableview control when a tableview is requested.
        /// </summary>
        /// <param name="tableName">The table for the tableview that was requested</param>
        /// <returns>A user control to be shown instead of a tableview control.</returns>
        public virtual UserControl GetTableViewUserControl(string tableName)
        {
            return null;
        }

        /// <summary>
        /// A method that handle the navigation item selection, allowing the app to specify custom search results for each navigation item
        /// that might have been selected.
        /// </summary>
        /// <param name="navigationItem">The navigation item that was selected.</param>
        /// <returns>A flag as to whether the method handled and setup the navigation item or not</returns>
        public virtual bool HandleNavigationItemSelected(UserInterface.NavigationStackManager.NavigationItem navigationItem)
        {
            return false;
        }

        /// <summary>
        /// Does any additional login verification.
        /// </summary>
        /// <param name="User">User that wants to login.</param>
        /// <param name="errorMessage">The error message to display</param>
        /// <returns>True if verification was successful.</returns>
        public virtual bool DoAdditionalLoginVerification(User User, ref string errorMessage)
        {
            return true;
        }

        /// <summary>
        /// Handles the creation of the journal entry manager window.
        /// </summary>
        public virtual void HandleJournalEntryManagerClick()
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Get the count of custom unposted journal entries for the application.
        /// </summary>
        /// <param name="handled">Whether or not the journal counts should be added as well to this count.</param>
        /// <returns>The count of additional unposted entries.</returns>
        public virtual int GetCustomUpostedJournalEntryCount(ref bool handled)
        {
            return 0;
        }

        /// <summary>Gets the database schema update manager for the application.  Gives override to a custom schema update manager.</summary>
        /// <param name="connectionInformation">Database connection to connect to.</param>
        /// <returns>The application's schema update manager.</returns>
        public virtual SchemaUpdateManager GetSchemaUpdateManager(DatabaseConnectionInformation connectionInformation)
        {
            return null;
        }

        /// <summary>
        /// Provides an override to changing the node that should be selected based on the quick search results
        /// </summary>
        /// <param name="currentNodeToSelect">The current tree node to select.  Overriden value should be updated in this variable</param>
        public virtual void OnGetQuickSearchNodeToSelect(ref string currentNodeToSelect)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Provides an override to changing the node that should be selected based on the quick search results and after the record has been selected
        /// </summary>
        /// <param name="tableName">The table name for the search results</param>
        /// <param name="results">The search return results</param>
        /// <param name="treeNodeToSelect">The tree node currently used.  Overriden value should be updated in this variable</param>
        public virtual void OnGetQuickSearchNodeToSelectAfterRecordSelect(string tableName, SearchResultsReturnType results, ref string treeNodeToSelect)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Set status bar state after index is set.
        /// </summary>
        /// <param name="lbIndexNameLabel">Index name label.</param>
        /// <param name="lbIndexName">Index name.</param>
        /// <param name="lbIndexValueLabel">Index value label.</param>
        /// <param name="lbIndexValue">Index value.</param>
        /// <param name="row">Row to get the index values from.</param>
        /// <param name="tableNameUsed">Table name used.</param>
        public virtual void OnStatusBarIndexSet(ToolStripLabel lbIndexNameLabel, ToolStripButton lbIndexName, ToolStripLabel lbIndexValueLabel, ToolStripLabel lbIndexValue, DataRow row, string tableNameUsed)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Called when the current TableView control has changed on the tree.
        /// </summary>
        /// <param name="tableViewName">Table view name.</param>
        public virtual void OnActiveTableViewChanged(string tableViewName)
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Set the initial view to display.
        /// </summary>
        /// <returns>A flag indicating whether a specific method was successfully handled.</returns>
        public virtual bool SetInitialView()
        {
            // This method intentionally left empty.
            return false;
        }

        /// <summary>
        /// A method that allows the applications to override this to determine if a table view node is selected at the time this is called.
        /// </summary>
        /// <returns>Whether a table view node is selected</returns>
        public virtual bool IsTableViewNodeSelected()
        {
            return false;
        }

        /// <summary>
        /// Gets the alternate color for the application (if any exists)
        /// </summary>
        /// <param name="colorKey">The color key to load the color for</param>
        /// <returns>The alternate color (if any exists)</returns>
        public virtual Color? GetAlternateColor(ColorHashKeys colorKey)
        {
            // This method intentionally left empty.
            return null;
        }

        /// <summary>
        /// Specifies whether the specified application should use an alternate color scheme for the UI
        /// </summary>
        /// <returns>A flag indicating whether the AlternateColor settings should be used or not.</returns>
        public virtual bool UseAlternateColor()
        {
            // This method intentionally left empty.
            return false;
        }

        /// <summary>
        /// An override method for allowing the tutorial URL to be set after an application provides a particular URL.
        /// </summary>
        /// <remarks>
        /// Overrides should assume GetNodekey will be set when this is called.  Also a flag called RunningApplicationTutorialFromChm will be set prior
        /// to this being called.
        /// </remarks>
        /// <returns>The tutorial URL to use.  If returned as string.Empty, performs default actions for other all other apps.</returns>
        public virtual string GetTutorialUrl()
        {
            // This method intentionally left empty.
            return string.Empty;
        }

        /// <summary>
        /// A method that is called prior to loading the settings for the application.
        /// </summary>
        public virtual void OnBeforeLoadSettings()
        {

        }
        #endregion

        #region "Loading Methods"

        /// <summary>
        /// Checks whether the report batch and batch tables hold entries older than three days and clears them if so.
        /// </summary>
        /// <param name="reportBatchTableVersion">The schema version the report batch table requires, or <c>null</c></param>
        /// <param name="batchTableVersion">The schema version the batch table requires, or <c>null</c></param>
        public void CheckClearBatchTables(SchemaVersion reportBatchTableVersion, SchemaVersion batchTableVersion)
        {
            long schemaMajor = -1;
            long schemaMinor = -1;
            bool clearReportBatchTable = false;
            bool clearBatchTable = false;

            // Both version parts start at -1 and keep that value if nothing can be read from the
            // database. The comparisons below then run against version -1.-1.
            SchemaUpdateManager.GetVersionFromDatabase(ApplicationGlobal.DatabaseSettings.ConnectionInformation, ref schemaMajor, ref schemaMinor);

            // The report batch table is checked only when the caller passes a version and that
            // version is greater than or equal to the version read from the user database. A null
            // version skips the table entirely.
            if (reportBatchTableVersion != null && reportBatchTableVersion.IsGreaterOrEqualTo(new SchemaVersion(schemaMajor, schemaMinor)))
            {
                LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType);
                // Counts only rows at least three days old. The cutoff is taken from the local
                // clock, so a run at 09:00 on day 10 matches rows dated 09:00 on day 7 or earlier.
                string sql = string.Format("SELECT COUNT(1) FROM ReportBatchTable WITH (NOLOCK) where {0} <= {1}", provider.DelimitColumn("dateCreated"), provider.DelimitValue(DateTime.Now.AddDays(-3)));
                int count = MelveTor.Tools.DataTools.ExecuteScalar(ApplicationGlobal.DatabaseSettings.ConnectionInformation, sql).ToType<int>();

                if (count > 0)
                {
                    clearReportBatchTable = true;
                }
            }

            // The same rule as for the report batch table, applied to the batch table with its own
            // version.
            if (batchTableVersion != null && batchTableVersion.IsGreaterOrEqualTo(new SchemaVersion(schemaMajor, schemaMinor)))
            {
                LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType);
                string sql = string.Format("SELECT COUNT(1) FROM BatchTable where {0} <= {1}", provider.DelimitColumn("dateCreated"), provider.DelimitValue(DateTime.Now.AddDays(-3)));
                int count = MelveTor.Tools.DataTools.ExecuteScalar(ApplicationGlobal.DatabaseSettings.ConnectionInformation, sql).ToType<int>();

                if (count > 0)
                {
                    clearBatchTable = true;
                }
            }

            // Nothing to delete, so the maintenance dialog is never shown.
            if (!clearBatchTable && !clearReportBatchTable)
            {
                return;
            }

            // Without an interactive desktop, no progress dialog can be shown, so the cleanup runs
            // synchronously on this thread.
            if (!Environment.UserInteractive)
            {
                this.CleanupBatchTables(clearReportBatchTable, clearBatchTable);
                return;
            }

            // The order of this array is a contract with CleanupBatchTableBackgroundWorker_DoWork:
            // element 0 is the report batch flag and element 1 is the batch flag.
            object workerArgument = new object[] { clearReportBatchTable, clearBatchTable };

            using (ProgressDialog progressDialog = new ProgressDialog("Performing database maintenance, this may take several minutes...", "Database Maintenance...", workerArgument))
            {
                progressDialog.DisplayCancelButton = false;
                progressDialog.Style = ProgressBarStyle.Marquee;
                // Keeps the marquee visible for at least two seconds, even when the delete
                // finishes almost at once.
                progressDialog.MinimumDisplayTime = 2000;
                progressDialog.BackgroundWorker.DoWork += this.CleanupBatchTableBackgroundWorker_DoWork;
                progressDialog.ShowDialog();
            }
        }

        /// <summary>Clears the batch tables on the progress dialog's background worker.</summary>
        /// <param name="sender">The background worker</param>
        /// <param name="e">Event arguments holding which tables to clear</param>
        private void CleanupBatchTableBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The indexes must match the order the array was built in by CheckClearBatchTables.
            object[] arguments = (object[])e.Argument;
            bool useReportBatchTable = (bool)arguments[0];
            bool useBatchTable = (bool)arguments[1];
            this.CleanupBatchTables(useReportBatchTable, useBatchTable);
        }

        /// <summary>Deletes the entries older than three days from the batch tables.</summary>
        /// <param name="useReportBatchTable">Whether to clear the report batch table</param>
        /// <param name="useBatchTable">Whether to clear the batch table</param>
        private void CleanupBatchTables(bool useReportBatchTable, bool useBatchTable)
        {
            // Any failure, including a failed open, is swallowed. Cleanup is best effort and is
            // simply retried on the next check.
            try
            {
                using (MelveTor.Data.SqlClient.LorreviaConnection connection = new MelveTor.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation))
                {
                    connection.Open();

                    using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType, string.Empty, connection))
                    {
                        LorreviaProvider provider = connection.Provider;
                        // The timeout is just under int.MaxValue seconds, which in practice never
                        // expires. Deleting a large backlog is allowed to run as long as it needs.
                        command.CommandTimeout = 2147483646;

                        if (useReportBatchTable)
                        {
                            // The cutoff is recomputed here, so it can be slightly later than the
                            // one used for the count. Rows that crossed the three-day line in
                            // between are deleted too.
                            command.CommandText = string.Format("DELETE FROM ReportBatchTable where {0} <= {1}", provider.DelimitColumn("dateCreated"), provider.DelimitValue(DateTime.Now.AddDays(-3)));
                            command.ExecuteNonQuery();
                        }

                        if (useBatchTable)
                        {
                            command.CommandText = string.Format("DELETE FROM BatchTable where {0} <= {1}", provider.DelimitColumn("dateCreated"), provider.DelimitValue(DateTime.Now.AddDays(-3)));
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Copies the elevated security settings from the administration settings into the application database settings.
        /// </summary>
        public void CopyElevatedUserSettingsToApplication()
        {
            try
            {
                bool allowUsersToRunAsAdmin = ElevatedSecurityTools.UserCanRunAsAdmin(ApplicationGlobal.AdministrationSettings);
                string passwordRepresentation = string.Empty;
                string sql = string.Format("SELECT TOP 1 {0} FROM ElevatedSecuritySettings", "adminpassword");
                passwordRepresentation = MelveTor.Tools.DataTools.ExecuteScalar(ApplicationGlobal.AdministrationSettings.DbInfo, sql).ToType<string>();
                string userNameRepresentation = ElevatedSecurityTools.GetActualAdminUsernameAsString(ApplicationGlobal.AdministrationSettings.DbInfo);
                string domainName = ApplicationGlobal.AdministrationSettings.ElevatedSecurityDomainName;
                bool useAlternateUacRoutine = ApplicationGlobal.AdministrationSettings.UseAlternateUacRoutine;

                if (ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.AdministrationSettings != null)
                {
                    if (ApplicationGlobal.ApplicationDatabaseSettings.ElevatedSecurityDomainName != domainName ||
                        ApplicationGlobal.ApplicationDatabaseSettings.ElevatedSecurityPasswordRepresentation != passwordRepresentation ||
                        ApplicationGlobal.ApplicationDatabaseSettings.ElevatedSecurityUserNameRepresentation != userNameRepresentation ||
                        ApplicationGlobal.ApplicationDatabaseSettings.AllowUsersToRunAsAdmin != allowUsersToRunAsAdmin)
                    {
                        ApplicationGlobal.ApplicationDatabaseSettings.ElevatedSecurityDomainName = domainName;
                        ApplicationGlobal.ApplicationDatabaseSettings.ElevatedSecurityPasswordRepresentation = passwordRepresentation;
                        ApplicationGlobal.ApplicationDatabaseSettings.ElevatedSecurityUserNameRepresentation = userNameRepresentation;
                        ApplicationGlobal.ApplicationDatabaseSettings.AllowUsersToRunAsAdmin = allowUsersToRunAsAdmin;
                        ApplicationGlobal.ApplicationDatabaseSettings.UseAlternateUacRoutine = useAlternateUacRoutine;
                        BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>Loads the application reports and the default reports.</summary>
        public void LoadApplicationReports()
        {
            System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, "Begin LoadApplicationReports");
            this.LoadReports();
            ApplicationGlobal.ReportManager.LoadDefaultApplicationReports();
            System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, "End LoadApplicationReports");
        }

        /// <summary>
        /// Determines whether the table view should be added to the list of table views.
        /// </summary>
        /// <param name="tableName">The table view name</param>
        /// <returns>Whether to add the table view or not.</returns>
        protected virtual bool OnShouldAddTableViewAsView(string tableName)
        {
            return true;
        }

        /// <summary>
        /// Loads the tree and the names of the table views for the application.
        /// </summary>
        public void LoadTreeAndTableViewNames()
        {
            // The audit table view is created only when it is enabled and the user has audit
            // access.
            if (this.ShowAuditSummaryTable && SecurityManager.HasAccess(SecurityCategories.Database.ViewMainAuditTable))
            {
                TableView auditTableView = ViewCreator.CreateTableView("Audit", "Audit Summary");
                auditTableView.RecordSelected += this.auditTableView_RecordSelected;
            }

            this.MainForm.SetQuickSearchItems(this.GetQuickSearchItems());

            BRALANORUserControl mainFormControl = ControlManager.GetMainForm();

            // Painting stays frozen while the tree is rebuilt and is unfrozen after OnTreeLoaded.
            if (mainFormControl != null)
            {
                mainFormControl.FreezePainting(true);
            }

            // LoadTree rebuilds the root nodes and TableViewNames. Node names are then set to
            // their text, so later ContainsKey and SelectNode lookups by text work.
            this.LoadTree();
            this.AssignNodeNames(this.MainForm.Tree.Nodes);
            this.FillViewNameToTableNameDictionary();

            this.MainForm.TableViewSubControl.ClearTables();

            List<string> addedTables = new List<string>();

            foreach (string tableViewName in this.TableViewNames)
            {
                // Tables already present in the sub-control, or already added during this pass,
                // are not added twice.
                if (this.MainForm.TableViewSubControl.Tables().Contains(tableViewName))
                {
                    continue;
                }

                if ((ApplicationGlobal.BanksTableView == null) || (tableViewName != ApplicationGlobal.BanksTableView.TableName) || ApplicationGlobal.ApplicationConstants.AddBanksTableView)
                {
                    if (this.OnShouldAddTableViewAsView(tableViewName) && !addedTables.Contains(tableViewName))
                    {
                        this.MainForm.TableViewSubControl.AddTable(tableViewName);
                        addedTables.Add(tableViewName);
                    }
                }
            }

            if (addedTables.Count > 0)
            {
                // A remembered table name wins. Otherwise the first table added becomes active.
                if (ApplicationGlobal.UserDatabaseSettings.TableViewTableName != string.Empty)
                {
                    this.MainForm.TableViewSubControl.SetActiveTable(ApplicationGlobal.UserDatabaseSettings.TableViewTableName);
                }
                else
                {
                    this.MainForm.TableViewSubControl.SetActiveTable(addedTables[0]);
                }
            }

            // The Tables node exists only when table views are shown as a tree node.
            if (this.MainForm.TableViewDisplayType == TableViewDisplayTypes.UseSingleTableViewNode)
            {
                TreeNode tablesNode = new TreeNode("Tables", 7, 7);
                this.MainForm.Tree.Nodes.Add(tablesNode);
            }

            // Program Setup is added once, even if LoadTree or a derived class has already added
            // it.
            if (!this.MainForm.Tree.Nodes.ContainsKey("Program Setup"))
            {
                TreeNode programSetupNode = new TreeNode("Program Setup", 8, 8);
                programSetupNode.Name = "Program Setup";
                this.MainForm.Tree.Nodes.Add(programSetupNode);
            }

            this.OnTreeLoaded();

            if (mainFormControl != null)
            {
                mainFormControl.FreezePainting(false);
            }
        }

        /// <summary>Sets the name of each tree node to its text.</summary>
        /// <param name="treeNodeCollection">The tree nodes to name.</param>
        private void AssignNodeNames(TreeNodeCollection treeNodeCollection)
        {
            foreach (TreeNode node in treeNodeCollection)
            {
                // The name mirrors the text on every level, so name lookups match what the user
                // sees.
                node.Name = node.Text;

                if (node.Nodes.Count > 0)
                {
                    this.AssignNodeNames(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Loads the key fields and sort fields for all of the tables.
        /// </summary>
        public void LoadKeysAndSortFields()
        {
            // The dictionary is cleared before reloading, so entries from a previous database do
            // not remain.
            ApplicationGlobal.TableInformationDictionary.Clear();
            this.FillTableInformationDictionary();

            Type bankingLoaderType = null;

            if (ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule))
            {
                try
                {
                    // Banking table information is loaded only when banking is supported and the
                    // type loads. Any load failure just leaves banking tables out.
                    bankingLoaderType = ExternalApplicationObjects.LoadType("BankingObjects.Data.TableDictionaryLoader", "CalleDor.BankingObjects");
                }
                catch
                {
                    bankingLoaderType = null;
                }
            }

            if (bankingLoaderType != null)
            {
                MethodInfo[] methods = bankingLoaderType.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

                foreach (MethodInfo method in methods)
                {
                    if (method.IsStatic && method.Name.Equals("LoadDictionary", StringComparison.InvariantCultureIgnoreCase))
                    {
                        DatabaseConnectionInformation bankConnectionInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                        // The argument order must match the parameters of the static
                        // LoadDictionary method that is invoked.
                        object[] parameters = new object[] { bankConnectionInfo, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.TableInformationDictionary, ApplicationGlobal.User, new string[] { string.Empty } };
                        method.Invoke(null, parameters);
                    }
                }
            }

            foreach (TableInformation tableInformation in ApplicationGlobal.TableInformationDictionary.Values)
            {
                // The handler is removed before it is added, so entries that survive a reload are
                // not subscribed twice.
                tableInformation.Updated -= this.tableInfo_Updated;
                tableInformation.Updated += this.tableInfo_Updated;
            }

            UserDatabaseTableSettings tableSettings = new UserDatabaseTableSettings();
            bool loaded = false;

            // Loading is retried until it succeeds. Each failure forces the user to pick a valid
            // database first.
            while (!loaded)
            {
                try
                {
                    tableSettings.LoadKeysAndSortProperties(ApplicationGlobal.DatabaseSettings.ConnectionInformation, ApplicationGlobal.User.Id, ApplicationGlobal.TableInformationDictionary, this.GetUserDatabaseTableAdditionalFilterDictionary());
                    this.OnKeysAndSortPropertiesLoaded();
                    loaded = true;
                }
                catch (Exception)
                {
                    EditDatabaseSettingsReturnType editResult = new EditDatabaseSettingsReturnType();
                    DatabaseManager databaseManager = new DatabaseManager();
                    editResult.OkSelected = false;

                    while (!editResult.OkSelected)
                    {
                        BMessageBox.Show("Unable to connect to Application database '" + ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType] + "'.  You must select a valid Application database before continuing.", "Error Connecting To Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        editResult = databaseManager.EditSettings(false, DatabaseErrorType.ApplicationDatabase);

                        if (editResult.OkSelected)
                        {
                            break;
                        }

                        // Answering No ends the process at once, because startup cannot continue
                        // without an application database.
                        if (DialogResult.No == BMessageBox.Show("You must setup your Program Database before continuing.  Try again?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            Process.GetCurrentProcess().Kill();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>Called after the key and sort properties have been loaded.</summary>
        public virtual void OnKeysAndSortPropertiesLoaded()
        {
            // This method intentionally left empty.
        }

        /// <summary>
        /// Creates and loads the program setup control.
        /// </summary>
        /// <returns>The program setup control.</returns>
        public ProgramSetup LoadProgramSetup()
        {
            ProgramSetup programSetup = new ProgramSetup();
            this.LoadProgramSetupButtons(programSetup);

            Type bankTableViewType = null;
            Type bankSetupType = null;

            if (ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule))
            {
                try
                {
                    bankTableViewType = ExternalApplicationObjects.LoadType("BankObjects.TableViewInformation.CreateTableViewInformationBankCommon", "CalleDor.BankingObjects");
                }
                catch
                {
                    bankTableViewType = null;
                }

                try
                {
                    bankSetupType = ExternalApplicationObjects.LoadType("BankingForms.Dialogs.Setup.BankSetup", "CalleDor.BankingForms");
                }
                catch
                {
                    bankSetupType = null;
                }
            }

            // The bank setup button is added only when both banking types were loaded.
            if (bankTableViewType != null && bankSetupType != null)
            {
                programSetup.DataEntrySetupTab.Buttons.Add(new ProgramSetupButton(programSetup.BankSetupButtonText, "Setup your bank list and bank information.", programSetup.BankSetupCategoryName, true, "banks", SecurityCategories.Banking.SetupBanks));
            }

            programSetup.DrawButtons();
            ApplicationGlobal.ProgramSetup = programSetup;

            if (programSetup != null)
            {
                ToolStrip programSetupToolbar = programSetup.CreateToolbar();
                this.MainForm.AddToolstrip("Program Setup", programSetupToolbar, true);
            }

            this.AfterProgramSetupButtonsLoaded(programSetup);
            return programSetup;
        }

        /// <summary>Called after the program setup buttons have been loaded.</summary>
        /// <param name="programSetup">The program setup control.</param>
        protected virtual void AfterProgramSetupButtonsLoaded(ProgramSetup programSetup)
        {
        }

        /// <summary>Loads the buttons of the program setup control.</summary>
        /// <param name="programSetup">The program setup control.</param>
        protected virtual void LoadProgramSetupButtons(ProgramSetup programSetup)
        {
            // The handler is removed and added again, so a reused setup control raises each button
            // press once.
            programSetup.ButtonPressed -= this.ProgramSetup_ButtonClicked;
            programSetup.ButtonPressed += this.ProgramSetup_ButtonClicked;
        }

        /// <summary>
        /// Loads the security categories and the security items of the current user.
        /// </summary>
        public void LoadSecurity()
        {
            this.LoadSecurityCategories();

            try
            {
                ApplicationGlobal.User.SetSecurityItemsAndCategories(ApplicationGlobal.SecurityCategories, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule), ApplicationGlobal.ApplicationConstants.EnableGISSecurity);
            }
            catch (Exception ex)
            {
                // Security settings that cannot be loaded end the application, because no access
                // rights could be checked.
                BMessageBoxWithDetails.ShowError("An error occurred while loading user security settings.\n\nThe program will now exit.  If you continue to receive this message please contact Northbridge Systems for further assistance.", ex);
                Application.Exit();
            }
        }

        /// <summary>
        /// Gets the key of a tree node, which is its tag if set or its text otherwise.
        /// </summary>
        /// <param name="node">The tree node.</param>
        /// <returns>The key of the node, or string.Empty if there is no node.</returns>
        public string GetNodeKey(TreeNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }

            string key = node.Text;

            // A node's Tag, when set, is used as its key in place of its text.
            if (node.Tag != null)
            {
                key = node.Tag.ToString();
            }

            return key;
        }

        #endregion

        #endregion

        #region Utility Methods



        /// <summary>
        /// This method checks a name to see if it is a valid IS assembly name and will be copied to all
        /// server directories.
        /// </summary>
        /// <param name="name">The name object to check</param>
        /// <returns>A flag indicating whether the assembly is valid and should be copied</returns>
        protected virtual bool IsValidISAssemblyToCopy(AssemblyName name)
        {
            // Only assemblies whose names match these prefixes or exact names are copied. All
            // others are ignored.
            if (name.Name.StartsWith("CalleDor", StringComparison.InvariantCultureIgnoreCase) ||
                name.Name.StartsWith("BRALANOR.", StringComparison.InvariantCultureIgnoreCase) ||
                name.Name.EqualsIgnoreCase("DataSetSurrogate") ||
                name.Name.EqualsIgnoreCase("SecurityManager.2005") ||
                name.Name.EqualsIgnoreCase("RallaTia.AddressParser") ||
                name.Name.EqualsIgnoreCase("Newtonsoft.Json") ||
                name.Name.StartsWith("Microsoft.Practices", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the assembly reference for a given assembly set, including all referenced assemblies .
        /// </summary>
        /// <param name="files">The modified files list.</param>
        /// <param name="asm">The assembly to copy</param>
        /// <param name="directoryPrefix">The directory to copy to</param>
        protected void CopyAssemblyReferences(List<string> files, Assembly asm, string directoryPrefix)
        {
            // Copy all of the referenced assemblies here too.
            AssemblyName[] assemblies = asm.GetReferencedAssemblies();
            List<AssemblyName> assemblyNames = new List<AssemblyName>(assemblies);
            // The assembly itself is included along with everything it references.
            assemblyNames.Add(asm.GetName());

            List<string> safeMSILDirectories = new List<string> { "gac_msil", "gac_32", "gac_64" };

            // Go through each assembly name to see if it's one we should keep.
            foreach (AssemblyName name in assemblyNames)
            {
                if (this.IsValidISAssemblyToCopy(name))
                {
                    string filelocation = directoryPrefix + "\\" + name.Name + ".dll";

                    string token = string.Empty;

                    // The public key token is the text after "PublicKeyToken=" in the full name,
                    // for example "PublicKeyToken=abc123" gives "abc123".
                    token = name.FullName.Substring(name.FullName.IndexOf("PublicKeyToken=") + "PublicKeyToken=".Length).Trim();

                    if (!File.Exists(filelocation))
                    {
                        // A quick fix for the issue with win 10 causing all of the files to be appended with ''msil''
                        string lastPiece = directoryPrefix.Substring(directoryPrefix.LastIndexOf(@"\") + 1).ToLower();
                        // When the directory ends in one of the GAC folder names, the GAC layout
                        // is searched across all three folders instead.
                        if (safeMSILDirectories.Contains(lastPiece))
                        {
                            string gacFolder = directoryPrefix.Substring(0, directoryPrefix.LastIndexOf(@"\"));

                            foreach (string safeLocation in safeMSILDirectories)
                            {
                                filelocation = gacFolder + @"\"
                                    + safeLocation + @"\"
                                    + name.Name + @"\"
                                    + name.Version.ToString() + "__" + token + @"\"
                                    + name.Name + ".dll";

                                if (!File.Exists(filelocation) && gacFolder.Contains("Microsoft.Net", StringComparison.InvariantCultureIgnoreCase) && gacFolder.Contains("Microsoft.Net", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    filelocation = gacFolder + @"\"
                                        + safeLocation + @"\"
                                        + name.Name + @"\"
                                       + "v4.0_" + name.Version.ToString() + "__" + token + @"\"
                                        + name.Name + ".dll";
                                }

                                if (File.Exists(filelocation))
                                {
                                    break;
                                }
                            }
                        }

                        // Support for windows 10/2015 accessibility pack support.
                        if (name.Name.EqualsIgnoreCase("RallaTia.AddressParser") && !File.Exists(filelocation) && directoryPrefix.Contains("Microsoft.Net", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string gacFolder = directoryPrefix.Substring(0, directoryPrefix.LastIndexOf(@"\"));

                            foreach (string safeLocation in safeMSILDirectories)
                            {
                                // The "Microsoft.Net\" segment is removed to look in the older GAC
                                // root for this one assembly.
                                string actualGACFolder = gacFolder.Replace(@"Microsoft.Net\", "", StringComparison.InvariantCultureIgnoreCase);

                                filelocation = actualGACFolder + @"\"
                                    + safeLocation + @"\"
                                    + name.Name + @"\"
                                    + name.Version.ToString() + "__" + token + @"\"
                                    + name.Name + ".dll";

                                if (File.Exists(filelocation))
                                {
                                    break;
                                }
                            }
                        }

                        // An assembly that cannot be found in any location is skipped, not added.
                        if (!File.Exists(filelocation))
                        {
                            continue;
                        }
                    }

                    // Each path is added once, even when several assemblies reference it.
                    if (!files.Contains(filelocation))
                    {
                        files.Add(filelocation);
                    }
                }
            }
        }

        /// <summary>
        /// An event that is fired when a user clicks on an item in the quick search menu, but before the actual search is completed.
        /// </summary>
        /// <param name="tableName">The table performing the search</param>
        /// <param name="results">The results that were entered or selected.</param>
        /// <returns>True to continue performing the search, or false to abort the search</returns>
        protected virtual bool OnQuickSearchValueSelected(string tableName, SearchResultsReturnType results)
        {
            return true;
        }

        /// <summary>
        /// Searches a table using a where clause and doesn't show results, just finds a record matching the where clause provided
        /// </summary>
        /// <param name="tableName">Name of the database table.</param>
        /// <param name="treeNodeToSelect">Tree node to select.</param>
        /// <param name="whereClause">The where clause to search by.</param>
        protected virtual void SearchTable(string tableName, string treeNodeToSelect, string whereClause)
        {
            TableInformation info = ApplicationGlobal.TableInformationDictionary[tableName];
            this.SearchTableWithSort(tableName, treeNodeToSelect, info.SortField, whereClause);
        }

        /// <summary>
        /// Searches a table using a where clause and doesn't show results, just finds a record matching the where clause provided
        /// </summary>
        /// <param name="tableName">Name of the database table.</param>
        /// <param name="treeNodeToSelect">Tree node to select.</param>
        /// <param name="sortField">Name of the sort field.</param>
        /// <param name="whereClause">The where clause to search by.</param>
        protected virtual void SearchTableWithSort(string tableName, string treeNodeToSelect, string sortField, string whereClause)
        {
            TableViewInformationBase info = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(tableName);

            info.WhereClause = whereClause;
            TableViewInformationHelper helper = new TableViewInformationHelper(info);

            // Perform the actual lookup now.
            SearchResultsReturnType results = helper.DoLookup(sortField);
            // The where clause is cleared right after the lookup, so later searches on the same
            // shared information are unfiltered.
            info.WhereClause = string.Empty;

            // Nothing changes unless a record was chosen and the search was not cancelled.
            if (!results.RecordSelected || results.UserCancelledSearch)
            {
                return;
            }

            // Get special access to our application global TableInformation object (for renaming of method calls).
            if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName))
            {
                return;
            }

            ApplicationGlobal.TableInformationDictionary[tableName].Update(results.SelectedRow);

            // When the target node is already selected, re-selecting it raises no event, so the
            // data is refreshed directly.
            if (this.MainForm.Tree.SelectedNode != null && this.MainForm.Tree.SelectedNode.Text.Equals(treeNodeToSelect))
            {
                this.MainForm.RefreshMainUserControlData();
            }
            else
            {
                this.MainForm.SelectNode(treeNodeToSelect);
            }
        }

        /// <summary>
        /// Searches a table using the field name and the value provided for that field name.
        /// </summary>
        /// <param name="tableName">The name of the database table.</param>
        /// <param name="treeNodeToSelect">The tree node to select.</param>
        /// <param name="fieldName">The field name to search by.</param>
        /// <param name="fieldValue">The field value to search by</param>
        protected void SearchTable(string tableName, string treeNodeToSelect, string fieldName, object fieldValue)
        {
            // Search a table using field name and field value.
            TableViewInformationBase info = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(tableName);

            // The handler is removed and added again so results are requested once per search.
            info.SearchResultsRequested -= TableViewInformationHelper.tableViewInformationObject_SearchResultsRequested;
            info.SearchResultsRequested += TableViewInformationHelper.tableViewInformationObject_SearchResultsRequested;
            SearchResultsReturnType results = info.SearchRecordsRequest(fieldName, fieldValue, false);

            if (!results.RecordSelected)
            {
                return;
            }

            // Derived classes can veto the search after a record is picked.
            if (!this.OnQuickSearchValueSelected(tableName, results))
            {
                return;
            }

            // Allow the application to override the node that gets selected.
            this.OnGetQuickSearchNodeToSelectAfterRecordSelect(tableName, results, ref treeNodeToSelect);
            
            // Get special access to our application global TableInformation object (for renaming of method calls).
            if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName))
            {
                return;
            }

            ApplicationGlobal.TableInformationDictionary[tableName].Update(results.SelectedRow);

            // The flag is set only while the node changes, so table views skip their own update
            // for this selection.
            ApplicationGlobal.IgnoreUpdateInTableView = true;

            if (this.MainForm.Tree.SelectedNode != null && this.MainForm.Tree.SelectedNode.Text.Equals(treeNodeToSelect))
            {
                this.MainForm.RefreshMainUserControlData();
            }
            else
            {
                this.MainForm.SelectNode(treeNodeToSelect);
            }

            ApplicationGlobal.IgnoreUpdateInTableView = false;
        }

        /// <summary>
        /// Handles the clicking of the Previously Generated Reports menu item
        /// </summary>
        /// <param name="sender">Menu item being clicked (unused)</param>
        /// <param name="e">Event arguments (unused)</param>
        private void PreviouslyGeneratedReports_Click(object sender, EventArgs e)
        {
            // Users without report printing access get no response at all.
            if (!SecurityManager.HasAccess(SecurityCategories.Reporting.PrintReports)) return;

            PreviouslyGeneratedReportsDataSet previousReports = new PreviouslyGeneratedReportsDataSet();
            int records = 0;
            try
            {
                records = MelveTor.Tools.DataTools.GetRecordCount(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, previousReports.PreviouslyGeneratedReports.TableName, string.Empty);
            }
            catch
            {
                // do nothing
            }

            // A failed count is treated as zero, so the user sees the "no reports" message.
            if (records == 0)
            {
                BMessageBox.Show("There are currently no saved previously generated reports to display.", "Previously Generated Reports", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            using (PreviousReportsDialog dialog = new PreviousReportsDialog())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// An event that fires when table indexes are updated
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event arguments</param>
        /// <param name="row">The representative data row that was updated</param>
        /// <param name="tableName">The name of the table that was updated</param>
        private void tableInfo_Updated(object sender, EventArgs e, DataRow row, string tableName)
        {
            this.MainForm.UpdateIndexInformation(row, tableName);
        }

        /// <summary>Set the active view when the tree node selection changes</summary>
        /// <param name="sender">The tree.</param>
        /// <param name="e">Event arguments.</param>
        /// <remarks>Used for updating and setting the current main view active.</remarks>
        protected virtual void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode treeNode = e.Node;

            // Programmatic selections may pass no node, so the tree's current selection is used.
            if (treeNode == null)
            {
                treeNode = ApplicationGlobal.MainForm.Tree.SelectedNode;
            }

            string key = this.GetNodeKey(treeNode);

            this.SetToolbar(key);
            // Focus moves to the main control only for mouse selections.
            this.SetActiveControlView(key, e.Action == TreeViewAction.ByMouse);
        }

        /// <summary>Call the click event for the selected item in the toolbar.</summary>
        /// <param name="sender">The Toolbar.</param>
        /// <param name="e">Event arguments.</param>
        /// <remarks>Used for save prompting and click events.</remarks>
        protected virtual void ToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.ToolBarItemClicked(e.ClickedItem);
        }

        /// <summary>
        /// Calls the associated tool strip item click event with the specified ToolStripItem.
        /// </summary>
        /// <param name="toolStripItem">The associated ToolStripItem to use.</param>
        public void ToolBarItemClicked(ToolStripItem toolStripItem)
        {
            IMainControl control = this.GetActiveView();

            if (control != null)
            {
                bool shouldSaveBeforeContinuing = true;

                if (toolStripItem is BToolStripSplitButton)
                {
                    BToolStripSplitButton username = (toolStripItem as BToolStripSplitButton);
                    // Pressing the drop-down arrow of a split button skips the save prompt and the
                    // click action.
                    if (username.DropDownButtonPressed)
                    {
                        shouldSaveBeforeContinuing = false;
                    }

                    // Split buttons that only show their drop-down never trigger the button's own
                    // action.
                    if (username.OnlyShowDropDownWhenClicked)
                    {
                        username.ShowDropDown();
                        return;
                    }
                }

                // Request a save, if the save is cancelled, we will break out and not allow the user to
                // click the toolbar
                if (shouldSaveBeforeContinuing && !this.SaveOnToolbarClick(control, toolStripItem.Name))
                {
                    return;
                }

                if (shouldSaveBeforeContinuing)
                {
                    control.HandleToolBarClick(this, toolStripItem);
                }
            }
        }

        /// <summary>Handles any hotkeys for the view and processes the Navigation hotkeys for the program.</summary>
        /// <param name="e">The key event arguments from the form.</param>
        public virtual void HandleKeyDown(KeyEventArgs e)
        {
            IMainControl control = this.GetActiveView();

            if (control != null)
            {
                // Browser back is different, we want to allow the system to handle it at all times.
                if (e.KeyCode == Keys.BrowserBack)
                {
                    NavigationStackManager.Back();
                    e.Handled = true;
                    return;
                }

                control.HandleKeyDown(this, e);
            }
        }

        /// <summary>A method that happens whenever the navigation menu is opened</summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void NavigationMenu_DropDownOpening(object sender, EventArgs e)
        {
            if (this.MainForm.ActiveView != null)
            {
                this.MainForm.ActiveView.UpdateNavigationMenuState((sender as ToolStripMenuItem).DropDownItems);
            }
        }

        /// <summary>
        /// An event that is called when navigation link is clicked.
        /// </summary>
        /// <param name="sender">Navigation link object.</param>
        /// <param name="e">Event Arguments.</param>
        public void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem senderAsToolStripItem = (sender as ToolStripItem);
            IMainControl control = this.GetActiveView();

            if (MainForm != null)
            {
                // Menu navigation is ignored in edit mode, for record views and other views alike.
                if (control is IRecordView)
                {
                    if (MainForm.EditMode)
                    {
                        return;
                    }
                }
                else
                {
                    if (MainForm.EditMode)
                    {
                        return;
                    }
                }
            }

            // The view refreshes the enabled state of the sibling items before the click is
            // checked.
            if (this.dictToolStripViews.ContainsKey(senderAsToolStripItem) && 
                sender is ToolStripMenuItem && 
                (sender as ToolStripMenuItem).GetCurrentParent() != null &&
                (sender as ToolStripMenuItem).GetCurrentParent() is ToolStripDropDownMenu)
            {
                this.dictToolStripViews[senderAsToolStripItem].UpdateNavigationMenuState(((sender as ToolStripMenuItem).GetCurrentParent() as ToolStripDropDownMenu).Items);
            }

            bool menuEnabled = senderAsToolStripItem.Enabled;

            // A disabled ancestor menu blocks the click, even when this item itself is enabled.
            if (senderAsToolStripItem.Enabled)
            {
                ToolStripItem nextOwner = senderAsToolStripItem.OwnerItem;

                while (nextOwner != null)
                {
                    if (!nextOwner.Enabled)
                    {
                        menuEnabled = false;
                        break;
                    }

                    nextOwner = nextOwner.OwnerItem;
                }
            }

            if (!senderAsToolStripItem.Enabled || !menuEnabled)
            {
                return;
            }

            // A click on a mapped item first selects the view's tree node, so the toolbar action
            // runs against that view.
            if (this.dictToolStripViews.ContainsKey(senderAsToolStripItem))
            {
                foreach (KeyValuePair<string, IMainControl> kvp in this.ViewDictionary)
                {
                    if (kvp.Value.Equals(this.dictToolStripViews[senderAsToolStripItem]))
                    {
                        this.MainForm.SelectNode(kvp.Key);
                        break;
                    }
                }
            }

            // Every menu click is routed through the toolbar handler, which includes the save
            // prompt.
            this.ToolBarItemClicked(senderAsToolStripItem);
        }
        #endregion //Utility Methods
    }
}
