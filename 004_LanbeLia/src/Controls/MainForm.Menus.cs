/*
 * Builds and maintains the main form's menus, and loads the database settings that the form
 * depends on. The View menu is rebuilt from the nodes of treeViewMain, with function-key shortcuts
 * handed out in order. The Tasks, utility, import, export and report menus are reloaded through
 * the _Startup object and ApplicationGlobal.ReportManager. CheckAddUndo keeps an Undo entry at the
 * top of the Tasks menu that tracks ApplicationGlobal.UndoManager. The two settings loaders fill
 * ApplicationGlobal.DatabaseSettings from DefaultProgramSettings.xml or ProgramSettings.dat in the
 * all-users data folder, then hook its AdminConnectionStringChanged event. Much of the work is
 * matched by menu text and tag strings, so renaming a menu or tree node changes behaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;
using LanbeLia.Database;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.ProgramLinking;

using MelveTor.Reporting;

namespace LanbeLia.Controls
{
    /// <summary>
    /// the MainForm is the central control of an application.  It contains everything required
    /// to right away activate the menu items and tree structures.  Everything that could require
    /// changing for the new application is placed inside of a function that can be overridden.
    /// </summary>
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region Constructors (1) 

        /// <summary>
        /// Keeps only the rows whose application value is supported as a linked application for the
        /// current ApplicationType. It walks the array from last to first, so the result is in
        /// reverse order: input [A, B, C] with B unsupported gives [C, A]. If any exception is
        /// thrown, including a null array failing on Length, the input is returned unfiltered.
        /// </summary>
        public static MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] RemoveUnsupportedApplicationRows(MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] detailRows)
        {
            List<MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow> appList = new List<SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow>();

            try
            {

                int maxAppCount = detailRows.Length;
                // Index runs downward from Length - 1 to 0, which is what reverses the order of
                // the kept rows.
                for (int i = maxAppCount - 1; i >= 0; i--)
                {
                    bool incDBApp = false;
                    if (ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, (ApplicationType)detailRows[i].application))
                    {
                        incDBApp = true;
                    }

                    if (incDBApp)
                    {
                        appList.Add(detailRows[i]);
                    }
                }

                return appList.ToArray();
            }
            catch
            {
                // On failure the original array comes back as is, so callers cannot tell a failed
                // filter from a result that kept every row.
                return detailRows;
            }
        }

        #endregion Constructors 

        #region Events (5) 

        /// <summary>
        /// Raised from tsmItem_Paint for every report menu item as it paints, with that item as the
        /// argument.
        /// </summary>
        public event ReportMenuItemPaintingDelegate OnReportMenuItemPainting;

        /// <summary>
        /// Raised once for each table in AddTableViewsToViewMenu, with the proposed shortcut passed
        /// by ref so a handler can replace it before it is assigned.
        /// </summary>
        public event OverrideTableViewShortcutKey OnOverrideTableViewShortcutKey;


        public event CancelEventHandler OnInterestDateFormOpening;

        public event CancelEventHandler OnPostDateFormOpening;


        #endregion Events 

        #region Methods (54) 

        // Public Methods (45) 

        public bool MenuEnabled
        {
            // Turns the whole main menu strip on or off at once, unlike SetMenuStatus, which
            // leaves the File menu itself enabled.
            set { mainMenu.Enabled = value; }
            get { return mainMenu.Enabled; }
        }

        public bool LoggedOut
        {
            get { return _LoggedOut; }
        }

        public BMenuStrip MainMenu
        {
            get { return mainMenu; }
        }

        /// <summary>
        /// Returns the drop-down of advancedToolStripMenuItem, which is a different item from
        /// advancedToolStripMenuItem1 behind AdvancedDBMenuItems.
        /// </summary>
        public ToolStripItemCollection DatabaseMenuItems
        {
            get { return this.advancedToolStripMenuItem.DropDownItems; }
        }

        public ToolStripItemCollection ImportMenuItems
        {
            get
            {
                // Gives null rather than throwing when the menu item does not exist, so callers
                // must check for null, as ClearMenus and ReloadMenus do.
                if (importToolStripMenuItem == null)
                {
                    return null;
                }
                return importToolStripMenuItem.DropDownItems;
            }
        }

        public ToolStripItemCollection AdvancedDBMenuItems
        {
            get { return advancedToolStripMenuItem1.DropDownItems; }
        }

        public ToolStripItemCollection ExportMenuItems
        {
            get
            {
                if (exportToolStripMenuItem == null)
                {
                    return null;
                }
                return exportToolStripMenuItem.DropDownItems;
            }
        }

        public ToolStripItemCollection HelpMenuItems
        {
            get
            {
                if (helpToolStripMenuItem == null)
                {
                    return null;
                }
                return helpToolStripMenuItem.DropDownItems;
            }
        }

        public ToolStripItemCollection TaskMenuItems
        {
            get
            {
                if (tasksToolStripMenuItem == null)
                {
                    return null;
                }
                return tasksToolStripMenuItem.DropDownItems;
            }
        }

        public ToolStripItemCollection NavigationMenuItems
        {
            get { return this.navigationToolStripMenuItem.DropDownItems; }
        }

        public ToolStripMenuItem NavigationMenu
        {
            get { return this.navigationToolStripMenuItem; }
        }

        public ToolStripItemCollection RecordsMenuItems
        {
            get { return this.recordsToolStripMenuItem.DropDownItems; }
        }

        /// <summary>
        /// Returns the _ViewMenuItems list, not the drop-down of viewToolStripMenuItem, so clearing
        /// this list does not remove anything from the visible View menu.
        /// </summary>
        public List<ToolStripItem> ViewMenuItems
        {
            get { return _ViewMenuItems; }
        }

        public ToolStripItemCollection ReportMenuItems
        {
            get
            {
                if (reportsToolStripMenuItem == null)
                {
                    return null;
                }
                return reportsToolStripMenuItem.DropDownItems;
            }
        }

        public ToolStripItemCollection UtilityMenuItems
        {
            get
            {
                if (utilitiesToolStripMenuItem == null)
                {
                    return null;
                }
                return utilitiesToolStripMenuItem.DropDownItems;
            }
        }

        public ToolStripMenuItem QuickSearchMenu
        {
            get { return this.quickSearchToolStripMenuItem; }
        }

        public ToolStripItemCollection QuickSearchMenuItems
        {
            get { return this.quickSearchToolStripMenuItem.DropDownItems; }
        }

        public ToolStripItemCollection HelpOtherMenuItems
        {
            get { return this.otherToolStripMenuItem.DropDownItems; }
        }

        /// <summary>
        /// Shows the form modally, blocking until it closes, and passes back its DialogResult.
        /// </summary>
        public DialogResult DisplayMenuItemDialog(BRALANORForm form)
        {
            return form.ShowDialog();
        }

        /// <summary>
        /// This function is designed to clear out all of the menus.  Useful when 
        /// logging out of the application.
        /// </summary>
        public void ClearMenus()
        {
            // Only the view list and the Tasks, utility, import and export menus are emptied; the
            // report, navigation, quick search and help menus are left as they are.
            if (this.ViewMenuItems != null)
            {
                this.ViewMenuItems.Clear();
            }

            if (this.TaskMenuItems != null)
            {
                this.TaskMenuItems.Clear();
            }

            if (this.UtilityMenuItems != null)
            {
                this.UtilityMenuItems.Clear();
            }

            if (this.ImportMenuItems != null)
            {
                this.ImportMenuItems.Clear();
            }

            if (this.ExportMenuItems != null)
            {
                this.ExportMenuItems.Clear();
            }
        }

        public void ReloadMenus()
        {
            // BuildViewMenu clears and refills the View menu, so CustomizeViewMenu has to run
            // after it or its changes would be wiped.
            this.BuildViewMenu();

            if (this._Startup != null)
            {
                this._Startup.CustomizeViewMenu();
            }

            // These menus are emptied before _Startup.LoadMenuItems so that reloading does not add
            // a second copy of each item.
            if (this.TaskMenuItems != null)
            {
                this.TaskMenuItems.Clear();
            }

            if (this.UtilityMenuItems != null)
            {
                this.UtilityMenuItems.Clear();
            }

            if (this.ImportMenuItems != null)
            {
                this.ImportMenuItems.Clear();
            }

            if (this.ExportMenuItems != null)
            {
                this.ExportMenuItems.Clear();
            }

            if (this._Startup != null)
            {
                _Startup.LoadMenuItems();
            }

            // Categories are cleared on the current manager before it is replaced, so a caller
            // still holding the old manager sees no stale categories.
            if (ApplicationGlobal.ReportManager != null)
                ApplicationGlobal.ReportManager.ClearReportCategories();

            // clear and reload the report menu items
            if (this._Startup != null)
            {
                // The new manager is assigned first, then reports are loaded into it, then the
                // menu is built from it, then customized; BuildReportMenu depends on the reports
                // already being loaded.
                ApplicationGlobal.ReportManager = this._Startup.GetReportManager();
                this._Startup.LoadApplicationReports();

                this.BuildReportMenu();

                this._Startup.CustomizeReportMenu();
            }
        }

        // this function will add or remove the undo menu
        // depending on what is available in the undo stack
        public void CheckAddUndo()
        {
            // The Undo item, when present, is always at index 0 of the Tasks menu and is
            // recognised only by its text containing "Undo '"; a separator at index 1 divides it
            // from the other tasks.
            if (ApplicationGlobal.UndoManager.Count == 0)
            {
                // With an empty undo stack, the Undo item is removed first and then a separator
                // that has moved to index 0. A separator already at index 0 is also removed when
                // no Undo item was there.
                if (this.TaskMenuItems.Count > 0 && this.TaskMenuItems[0].Text.Contains("Undo '"))
                {
                    this.TaskMenuItems.RemoveAt(0);
                    this.mainMenu.Invalidate();
                }
                if (this.TaskMenuItems.Count > 0 && this.TaskMenuItems[0] is ToolStripSeparator)
                {
                    this.TaskMenuItems.RemoveAt(0);
                    this.mainMenu.Invalidate();
                }
            }
            else
            {
                // Label built from the command on top of the stack, without removing it; a command
                // whose DisplayName is "Delete Record" gives "Undo 'Delete Record'".
                string menuItemText = "Undo '" + ApplicationGlobal.UndoManager.PeekCommand().DisplayName + "'";
                if (this.TaskMenuItems.Count > 0 && this.TaskMenuItems[0].Text.Contains("Undo '"))
                {
                    // Only the text is changed on the existing item, so Undo_Click stays attached
                    // once and is not added again.
                    this.TaskMenuItems[0].Text = menuItemText;
                    this.mainMenu.Invalidate();
                }
                else
                {
                    // A new item is inserted at the top and given the Undo_Click handler; ordinary
                    // task items pushed down by one keep their order.
                    this.TaskMenuItems.Insert(0, new ToolStripMenuItem(menuItemText));
                    this.TaskMenuItems[0].Click += Undo_Click;
                    this.mainMenu.Invalidate();
                }

                // A separator is added only when another item follows the Undo item; with the Undo
                // item alone (Count 1) nothing is inserted.
                if (this.TaskMenuItems.Count > 1 && !(this.TaskMenuItems[1] is ToolStripSeparator))
                {
                    this.TaskMenuItems.Insert(1, new ToolStripSeparator());
                    this.mainMenu.Invalidate();
                }
            }

            // Refresh repaints the strip at once instead of waiting for the invalidated area to be
            // redrawn.
            this.mainMenu.Refresh();
        }

        // Private Methods (7) 

        private void DatabaseSettings_AdminConnectionStringChanged(object sender, EventArgs e)
        {
            // Forwards the settings event, subscribed at the end of the loaders, to
            // HandleAdminDatabaseSettingsChanged.
            HandleAdminDatabaseSettingsChanged();
        }

        /// <summary>
        /// Applies DefaultProgramSettings.xml, when present, to ApplicationGlobal.DatabaseSettings
        /// and saves the result as ProgramSettings.dat. Otherwise it loads the .dat, or, when
        /// neither file exists, saves the current settings as a local default. The .dat path is
        /// built by plain concatenation, so GetAllUsersDataPath must end with a directory
        /// separator. Exceptions are shown to the user, and whatever was applied before them stays in place.
        /// </summary>
        private void LoadDatabaseSettingsNew()
        {
            DatabaseManager dbManager = new DatabaseManager();

            try
            {
                // The xml file takes precedence: when it exists, the .dat is removed and rebuilt
                // from the xml rather than read.
                if (File.Exists(Path.Combine(MiscTools.GetAllUsersDataPath(), "DefaultProgramSettings.xml")))
                {
                    //remove any ProgramSettings.dat file, always use the xml if it is present.
                    if (File.Exists(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat"))
                    {
                        File.Delete(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat");
                    }

                    DefaultProgramSettingsDataSet defaultProgramSettingsDataSet = new DefaultProgramSettingsDataSet();

                    defaultProgramSettingsDataSet.ReadXml(Path.Combine(MiscTools.GetAllUsersDataPath(), "DefaultProgramSettings.xml"));

                    // An xml file without a DatabaseSettings row is deleted and the method returns
                    // here, so nothing is applied or saved and the AdminConnectionStringChanged
                    // subscription at the end is skipped on this path. ProgramSettings.dat has
                    // already been deleted.
                    if (defaultProgramSettingsDataSet.DatabaseSettings.Rows.Count == 0)
                    {
                        File.Delete(Path.Combine(MiscTools.GetAllUsersDataPath(), "DefaultProgramSettings.xml"));
                        return;
                    }

                    // Only the first row is used; any further rows in the xml are ignored.
                    DefaultProgramSettingsDataSet.DatabaseSettingsRow dbSettingsRow = (DefaultProgramSettingsDataSet.DatabaseSettingsRow)defaultProgramSettingsDataSet.DatabaseSettings.Rows[0];

                    // Marks that the first-load database should be used, with the first-load name
                    // set to _FIRSTLOADDBBLANKSTRING, before any value from the row is applied.
                    _UseFirstLoadDatabase = true;
                    _FirstLoadDemoDatabase = _FIRSTLOADDBBLANKSTRING;


                    // Missing columns are filled in before use. Both database types fall back to
                    // Microsoft_SQL, the configuration type to NetworkDefault, the admin database
                    // name to "Admin" and LoginBRALANOR to true.
                    if (string.IsNullOrEmpty(dbSettingsRow.AdminDatabaseType))
                    {
                        dbSettingsRow.AdminDatabaseType = DatabaseType.Microsoft_SQL.ToString();
                    }

                    if (string.IsNullOrEmpty(dbSettingsRow.DatabaseType))
                    {
                        dbSettingsRow.DatabaseType = DatabaseType.Microsoft_SQL.ToString();
                    }

                    // Starts at NetworkDefault and is replaced below only by a stored value inside
                    // the enum's range.
                    DatabaseConfigurationType configType = DatabaseConfigurationType.NetworkDefault;

                    if (dbSettingsRow.IsDatabaseConfigurationTypeNull())
                    {
                        dbSettingsRow.DatabaseConfigurationType = (int)configType;
                    }

                    if (dbSettingsRow.IsUseDifferentSettingsAsAdminNull())
                    {
                        dbSettingsRow.UseDifferentSettingsAsAdmin = false;
                    }

                    if (dbSettingsRow.IsAdminDatabaseNameNull() || string.IsNullOrEmpty(dbSettingsRow.AdminDatabaseName))
                    {
                        dbSettingsRow.AdminDatabaseName = "Admin";
                    }

                    if (dbSettingsRow.IsLoginBRALANORNull())
                    {
                        dbSettingsRow.LoginBRALANOR = true;
                    }

                    // Range check against the int value: a stored 99 or -1 fails it, and
                    // configType stays NetworkDefault while the row keeps its stored number.
                    if (dbSettingsRow.DatabaseConfigurationType >= 0 &&
                        dbSettingsRow.DatabaseConfigurationType <= (int)DatabaseConfigurationType.Custom)
                    {
                        configType = (DatabaseConfigurationType)dbSettingsRow.DatabaseConfigurationType;
                    }

                    ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = configType;

                    ApplicationGlobal.DatabaseSettings.UseDifferentSettingsAsAdmin = dbSettingsRow.UseDifferentSettingsAsAdmin;

                    // A non-empty common directory in the xml replaces the current one and is also
                    // kept in _OverwriteCommonFolderFromDefaultSettings.
                    if (!dbSettingsRow.IsDefaultNetCommonDirectoryNull() && !string.IsNullOrEmpty(dbSettingsRow.DefaultNetCommonDirectory))
                    {
                        ApplicationGlobal.DatabaseSettings.NetCommonDirectory = dbSettingsRow.DefaultNetCommonDirectory;
                        _OverwriteCommonFolderFromDefaultSettings = ApplicationGlobal.DatabaseSettings.NetCommonDirectory;
                    }

                    // For both default configurations the data server is set to the admin server,
                    // so the row's DatabaseServer column is not read, and the credentials come
                    // from DbDefaultTools.
                    if (configType == DatabaseConfigurationType.LocalDefault || configType == DatabaseConfigurationType.NetworkDefault)
                    {
                        ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = dbSettingsRow.AdminDatabaseServer;
                        ApplicationGlobal.DatabaseSettings.DatabaseServer = dbSettingsRow.AdminDatabaseServer;

                        ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = MelveTor.Tools.DbDefaultTools.DefaultN();
                        ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = MelveTor.Tools.DbDefaultTools.DefaultP();

                        ApplicationGlobal.DatabaseSettings.DatabaseLogin = MelveTor.Tools.DbDefaultTools.DefaultN();
                        ApplicationGlobal.DatabaseSettings.DatabasePassword = MelveTor.Tools.DbDefaultTools.DefaultP();
                    }
                    else if (configType == DatabaseConfigurationType.Custom)
                    {
                        // For Custom, the data server falls back to the admin server when its
                        // column is null or empty, and both passwords are read in encrypted form
                        // and passed through DataEncryptor.Decrypt.
                        ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = dbSettingsRow.AdminDatabaseServer;
                        if (!dbSettingsRow.IsDatabaseServerNull() && !string.IsNullOrEmpty(dbSettingsRow.DatabaseServer))
                        {
                            ApplicationGlobal.DatabaseSettings.DatabaseServer = dbSettingsRow.DatabaseServer;
                        }
                        else
                        {
                            ApplicationGlobal.DatabaseSettings.DatabaseServer = dbSettingsRow.AdminDatabaseServer;
                        }

                        ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = dbSettingsRow.AdminDatabaseLogin;
                        ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = MelveTor.Security.Cryptography.DataEncryptor.Decrypt(dbSettingsRow.AdminDatabasePassword);


                        ApplicationGlobal.DatabaseSettings.DatabaseLogin = dbSettingsRow.DatabaseLogin;
                        ApplicationGlobal.DatabaseSettings.DatabasePassword = MelveTor.Security.Cryptography.DataEncryptor.Decrypt(dbSettingsRow.DatabasePassword);
                    }

                    // Without separate admin settings, a Custom setup uses the admin server, login
                    // and decrypted password for the data connection as well, overwriting what was
                    // just read from the DatabaseServer, DatabaseLogin and DatabasePassword
                    // columns.
                    if (!dbSettingsRow.UseDifferentSettingsAsAdmin && configType == DatabaseConfigurationType.Custom)
                    {
                        ApplicationGlobal.DatabaseSettings.DatabaseServer = dbSettingsRow.AdminDatabaseServer;
                        ApplicationGlobal.DatabaseSettings.DatabaseLogin = dbSettingsRow.AdminDatabaseLogin;
                        ApplicationGlobal.DatabaseSettings.DatabasePassword = MelveTor.Security.Cryptography.DataEncryptor.Decrypt(dbSettingsRow.AdminDatabasePassword);
                    }

                    // The admin database name is always set, using "Admin" when the column was
                    // null or empty.
                    ApplicationGlobal.DatabaseSettings.AdminDatabaseName = dbSettingsRow.AdminDatabaseName;

                    // An unrecognised type name makes Enum.Parse throw. The catch below shows it;
                    // it comes before the xml is deleted and before anything is saved, so the xml
                    // remains for the next start while ProgramSettings.dat has already been deleted.
                    ApplicationGlobal.DatabaseSettings.AdminDatabaseType = (DatabaseType)Enum.Parse(typeof(DatabaseType), dbSettingsRow.AdminDatabaseType);
                    ApplicationGlobal.DatabaseSettings.DatabaseType = (DatabaseType)Enum.Parse(typeof(DatabaseType), dbSettingsRow.DatabaseType);

                    // Backup and data folders are only replaced when the xml supplies them;
                    // otherwise the current values stay.
                    if (!dbSettingsRow.IsBackupFolderNull())
                    {
                        ApplicationGlobal.DatabaseSettings.BackupFolder = dbSettingsRow.BackupFolder;
                    }

                    if (!dbSettingsRow.IsDataFolderNull())
                    {
                        ApplicationGlobal.DatabaseSettings.DataFolder = dbSettingsRow.DataFolder;
                    }


                    // The xml is deleted only after every value has been applied without an
                    // exception, so it is read once and the .dat saved below takes its place on
                    // later starts.
                    File.Delete(Path.Combine(MiscTools.GetAllUsersDataPath(), "DefaultProgramSettings.xml"));

                    // The lock file goes in a subfolder of the common application data folder,
                    // which is created first when it is missing.
                    if (dbSettingsRow.CreateDbLockFile)
                    {
                        string fileName = "db.lock";

                        string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Northwind Apps");

                        Directory.CreateDirectory(appData);

                        fileName = Path.Combine(appData, fileName);

                        File.Create(fileName);
                    }

                    // This runs after the configuration branches. So when LoginBRALANOR is true
                    // (the default when the column is null), the DbDefaultTools credentials
                    // replace any login and password read from the file, Custom included.
                    if (dbSettingsRow.LoginBRALANOR)
                    {
                        ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = MelveTor.Tools.DbDefaultTools.DefaultN();
                        ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = MelveTor.Tools.DbDefaultTools.DefaultP();

                        ApplicationGlobal.DatabaseSettings.DatabaseLogin = MelveTor.Tools.DbDefaultTools.DefaultN();
                        ApplicationGlobal.DatabaseSettings.DatabasePassword = MelveTor.Tools.DbDefaultTools.DefaultP();
                    }


                    // Saved to the .dat path with the same true flag that the .dat branch passes
                    // to Load, so the next start can read it back.
                    if (ApplicationGlobal.DatabaseSettings != null)
                        MelveTor.Settings.SettingsManager<DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);

                }
                else if (File.Exists(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat"))
                {
                    // Replaces the whole settings object with the one read from the .dat, which is
                    // why the event subscription is made after this rather than before.
                    ApplicationGlobal.DatabaseSettings = MelveTor.Settings.SettingsManager<DatabaseSettings>.Load(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);
                    ApplicationGlobal.DatabaseSettings.ForceReReadSqlDataFolder();
                }
                else if (ApplicationGlobal.DatabaseSettings != null)
                {

                    // With no settings file, the current object is set to the "Admin" database and
                    // LocalDefault and then saved, so the next start takes the .dat branch.
                    ApplicationGlobal.DatabaseSettings.AdminDatabaseName = "Admin";

                    ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.LocalDefault;
                    if (ApplicationGlobal.DatabaseSettings != null)
                        MelveTor.Settings.SettingsManager<DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);
                }
            }
            catch (FileNotFoundException fe)
            {
                // Both catch blocks show the same message with the exception's details. The method
                // then continues to the subscription, keeping whatever settings are in place.
                BMessageBoxWithDetails.ShowError("There was an error trying to load your database settings.", fe);
            }
            catch (Exception e)
            {
                BMessageBoxWithDetails.ShowError("There was an error trying to load your database settings.", e);
            }

            // Subscribes after loading, so the handler is on the object now held in
            // ApplicationGlobal.DatabaseSettings, even when the .dat branch swapped it.
            if (ApplicationGlobal.DatabaseSettings != null)
            {
                ApplicationGlobal.DatabaseSettings.AdminConnectionStringChanged += new EventHandler(DatabaseSettings_AdminConnectionStringChanged);
            }
        }

        /// <summary>
        /// Repeats until the admin connection validates or the user confirms the settings dialog
        /// with OK. Unlike LoadDatabaseSettingsNew, it loads the xml straight through
        /// SettingsManager with a false flag instead of reading it field by field.
        /// </summary>
        private void LoadDatabaseSettings()
        {
            bool loadedCorrectly = false;

            DatabaseManager dbManager = new DatabaseManager();
            while (loadedCorrectly == false)
            {
                try
                {

                    if (File.Exists(Path.Combine(MiscTools.GetAllUsersDataPath(), "DefaultProgramSettings.xml")))
                    {
                        if (File.Exists(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat"))
                        {
                            File.Delete(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat");
                        }

                        // The xml is read as a whole DatabaseSettings object and then deleted and
                        // re-saved as the .dat, the same one-shot conversion as in
                        // LoadDatabaseSettingsNew.
                        ApplicationGlobal.DatabaseSettings = MelveTor.Settings.SettingsManager<DatabaseSettings>.Load(Path.Combine(MiscTools.GetAllUsersDataPath(), "DefaultProgramSettings.xml"), false);

                        ApplicationGlobal.DatabaseSettings.ForceReReadSqlDataFolder();

                        File.Delete(Path.Combine(MiscTools.GetAllUsersDataPath(), "DefaultProgramSettings.xml"));

                        if (ApplicationGlobal.DatabaseSettings != null)
                            MelveTor.Settings.SettingsManager<DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);
                    }
                    else if (File.Exists(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat"))
                    {
                        ApplicationGlobal.DatabaseSettings = MelveTor.Settings.SettingsManager<DatabaseSettings>.Load(MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);
                        ApplicationGlobal.DatabaseSettings.ForceReReadSqlDataFolder();
                    }

                    // Starts with OkSelected unset, and is only set to true when validation passes
                    // or replaced by the dialog's result.
                    EditDatabaseSettingsReturnType result = new EditDatabaseSettingsReturnType();
                    // check the admin connection string we are using can connect to something
                    if (ApplicationGlobal.DatabaseSettings.AdminDatabaseServer == null ||
                        !dbManager.ValidateConnectionString(ApplicationGlobal.DatabaseSettings.AdminDatabaseType, ApplicationGlobal.DatabaseSettings.AdminConnectionString))
                    {
                        BMessageBox.Show("No Administration database setings were found.  You must setup your Administration database before continuing.",
                                             "No Administration Database Settings Found",
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Error);
                        // The dialog's OkSelected decides whether the loop ends, so cancelling the
                        // dialog shows the message and the dialog again on the next pass.
                        result = dbManager.EditSettings(true, DatabaseErrorType.NoAdminSettingsFound);
                    }
                    else
                    {
                        result.OkSelected = true;
                    }

                    // Only this assignment ends the loop normally; every pass reloads from disk
                    // first.
                    loadedCorrectly = result.OkSelected;
                }
                catch (FileNotFoundException ex)
                {
                    // there was an error reading our database
                    BMessageBox.Show("There was an error trying to load your database settings.  You must setup your databases before continuing.",
                                     "Error Loading Database Settings",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                    // The dialog's result is ignored here; the loop continues unless
                    // ApplicationGlobal.License is null. Exceptions other than
                    // FileNotFoundException are not caught and leave the method.
                    dbManager.EditSettings(true, DatabaseErrorType.LoadFailed);


                    if (ApplicationGlobal.License == null)
                    {
                        break;
                    }
                }

                // Runs at the end of every pass of the loop, after the load or the error dialog.
                if (ApplicationGlobal.DatabaseSettings != null)
                {
                    ApplicationGlobal.DatabaseSettings.AdminConnectionStringChanged += new EventHandler(DatabaseSettings_AdminConnectionStringChanged);
                }
            }
        }

        /// <summary>
        /// Matches top-level and File sub-items by exact text. The File menu itself is never
        /// disabled; only its "Backup Database", "Restore Database", "Import" and "Export" entries
        /// follow the flag, and every other top-level item is toggled as a whole.
        /// </summary>
        private void SetMenuStatus(bool enabled)
        {
            // disable the menu item
            foreach (ToolStripItem o in mainMenu.Items)
            {
                if (o.Text.Equals("File"))
                {
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)o;
                    foreach (ToolStripItem subItem in menuItem.DropDownItems)
                    {
                        if (subItem.Text.Equals("Backup Database") || subItem.Text.Equals("Restore Database") || subItem.Text.Equals("Import") || subItem.Text.Equals("Export"))
                        {
                            subItem.Enabled = enabled;
                        }
                    }
                }
                else
                {
                    o.Enabled = enabled;
                }
            }
        }

        // makes a copy of the treeview menu structure
        // for the view menu
        private void BuildViewMenu()
        {
            // Rebuilds the tree-derived items first, which also clears the View menu; the
            // navigation item and Full Screen entry are then appended after them.
            BuildViewMenu(viewToolStripMenuItem, treeViewMain.Nodes);

            if (NavigationStackManager.MenuItem != null)
            {
                viewToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                viewToolStripMenuItem.DropDownItems.Add(NavigationStackManager.MenuItem);
            }

            viewToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());

            ToolStripMenuItem fullScreenMenuItem = new ToolStripMenuItem();
            fullScreenMenuItem.Text = "Full Screen";
            fullScreenMenuItem.ShortcutKeys = Keys.Shift | Keys.Alt | Keys.Enter;
            // Uses image 13 of the shared tree image list, and its Tag "Full Screen" is what the
            // shared menuItem_Click handler receives as the item's tag. Checked mirrors the
            // current FullScreenMode.
            fullScreenMenuItem.Image = ApplicationGlobal.TreeImageList.Images[13];
            fullScreenMenuItem.Tag = "Full Screen";
            fullScreenMenuItem.Click += new EventHandler(menuItem_Click);
            fullScreenMenuItem.Checked = FullScreenMode;
            viewToolStripMenuItem.DropDownItems.Add(fullScreenMenuItem);
        }

        private void BuildViewMenu(ToolStripMenuItem parentMenuItem, TreeNodeCollection nodeCollection)
        {
            // Shortcut numbering starts at Ctrl+F2 without Shift; Ctrl+F1 is kept for "Program
            // Setup".
            bool addShift = false;
            int nextKey = (int)Keys.F2;
            BuildViewMenu(parentMenuItem, nodeCollection, ref nextKey, ref addShift);
        }

        /// <summary>
        /// nextKey and addShift are passed by ref, so numbering continues through the recursion and
        /// shortcuts follow the tree in depth-first order.
        /// </summary>
        private void BuildViewMenu(ToolStripMenuItem parentMenuItem, TreeNodeCollection nodeCollection, ref int nextKey, ref bool addShift)
        {
            // Only the top View item is cleared; recursive calls for submenus add to new, empty
            // items and must not clear anything.
            if (parentMenuItem == this.viewToolStripMenuItem)
            {
                this.viewToolStripMenuItem.DropDownItems.Clear();
            }
            foreach (TreeNode tn in nodeCollection)
            {
                // Nodes with empty text are skipped, along with their children, and use up no
                // shortcut.
                if (!String.IsNullOrEmpty(tn.Text))
                {
                    int index = tn.ImageIndex;
                    // A node with no image (ImageIndex -1) is shown with image 1.
                    if (index == -1)
                        index = 1;
                    string menuName = tn.Text;
                    // For these application types a "Tables:" label is shortened to "Tables" in
                    // the menu only; the checks below still use the node's full text.
                    if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Assessing ||
                        ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CodeEnforcement ||
                        ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Collection ||
                        ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.EliteCollections ||
                        ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.EliteAppraisal ||
                        ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Billing ||
                        ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Appraisal)
                    {
                        if (menuName.Contains("Tables:"))
                        {
                            menuName = "Tables";
                        }
                    }


                    ToolStripMenuItem tsi = new ToolStripMenuItem(menuName, ApplicationGlobal.TreeImageList.Images[index]);
                    // Only leaves get a click handler on this item; a parent is opened through the
                    // duplicate child added below.
                    if (tn.Nodes.Count == 0)
                    {
                        tsi.Click += new EventHandler(menuItem_Click);
                    }

                    Keys shortcutKey = Keys.None;

                    // Any node whose text contains "Tables" gets a separator before it and no
                    // shortcut, and uses up no key.
                    if (tn.Text.Contains("Tables"))
                    {
                        parentMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    }
                    else if (tn.Text == "Program Setup")
                    {
                        // this one we want to have the view open shortcut
                        shortcutKey = Keys.Control | Keys.F1;
                    }
                    else
                    {
                        // Trace: nodes get Ctrl+F2 up to Ctrl+F12 (11 keys), then nextKey reaches
                        // F13 and wraps to F1 with Shift, giving Ctrl+Shift+F1 up to
                        // Ctrl+Shift+F12 (12 keys). After that nextKey stays at F13 and later
                        // nodes get no shortcut.
                        if (nextKey != (int)Keys.F13)
                        {
                            shortcutKey = (Keys)(((int)Keys.Control) | nextKey);
                            if (addShift)
                            {
                                shortcutKey = shortcutKey | Keys.Shift;
                            }
                        }

                        if (nextKey != (int)Keys.F13)
                        {
                            nextKey++;
                        }

                        // The !addShift test allows the wrap only once; on the second arrival at
                        // F13 the counter stays put.
                        if (nextKey == (int)Keys.F13 && !addShift)
                        {
                            // try to rotate back over and over
                            // add the shift key this time
                            nextKey = (int)Keys.F1;
                            addShift = true;
                        }
                    }

                    // Nodes past the 23rd shortcut, and "Tables" nodes, keep no shortcut because
                    // Keys.None is never assigned.
                    if (!shortcutKey.Equals(Keys.None))
                    {
                        tsi.ShortcutKeys = shortcutKey;
                    }

                    parentMenuItem.DropDown.Items.Add(tsi);

                    if (tn.Nodes.Count > 0)
                    {
                        // we need to add the main menu item so that people can
                        // still go back and select the actual menu for the form
                        ToolStripMenuItem subMenuItem = new ToolStripMenuItem(tn.Text, ApplicationGlobal.TreeImageList.Images[index]);
                        subMenuItem.Click += new EventHandler(menuItem_Click);
                        subMenuItem.ShortcutKeys = tsi.ShortcutKeys;

                        tsi.DropDownItems.Add(subMenuItem);
                        tsi.DropDownItems.Add(new ToolStripSeparator());

                        // recurse on the sub nodes
                        BuildViewMenu(tsi, tn.Nodes, ref nextKey, ref addShift);
                    }

                    // Table entries are appended after any child nodes, inside the same submenu.
                    if (tn.Text.Contains("Tables"))
                    {
                        AddTableViewsToViewMenu(tsi);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an "Activate Table View Selector" toggle (Ctrl+T), a separator and one entry per
        /// table name. Each table entry has the Tag "Tables" and its table name as text. Its
        /// counter is separate from the View menu's.
        /// </summary>
        private void AddTableViewsToViewMenu(ToolStripMenuItem menuItem)
        {
            ToolStripMenuItem toggle = new ToolStripMenuItem("Activate Table View Selector", ApplicationGlobal.TreeImageList.Images[16]);
            toggle.Tag = "Activate Table View Selector";
            toggle.Click += menuItem_Click;
            toggle.ShortcutKeys = Keys.Control | Keys.T;
            menuItem.DropDown.Items.Add(toggle);

            menuItem.DropDown.Items.Add(new ToolStripSeparator());

            int nextKey = (int)Keys.F1;

            bool addShift = false;

            foreach (string tableName in TableViewSubControl.Tables())
            {
                ToolStripMenuItem tsi = new ToolStripMenuItem(tableName, ApplicationGlobal.TreeImageList.Images[7]);
                tsi.Tag = "Tables";
                tsi.Click += menuItem_Click;

                // Trace: tables get Ctrl+Alt+F1 up to Ctrl+Alt+F12, then Ctrl+Alt+Shift+F1 up to
                // F12; the wrap below has no addShift test, so from the 25th table the Shift cycle
                // starts again at F1.
                Keys shortcutKeys = Keys.Control | Keys.Alt | (Keys)nextKey;

                if (OnOverrideTableViewShortcutKey != null)
                {
                    // The handler gets the proposed keys by ref and can replace them; the override
                    // is skipped when nobody has subscribed.
                    OnOverrideTableViewShortcutKey(tableName, ref shortcutKeys);
                }

                tsi.ShortcutKeys = shortcutKeys;

                // Shift is ORed in after the override, so in the second cycle even a key chosen by
                // the handler gets Shift added.
                if (addShift)
                {
                    tsi.ShortcutKeys = tsi.ShortcutKeys | Keys.Shift;
                }

                nextKey++;
                if (nextKey == (int)Keys.F13)
                {
                    // try to rotate back over and over
                    // add the shift key this time
                    nextKey = (int)Keys.F1;
                    addShift = true;
                }

                menuItem.DropDown.Items.Add(tsi);
            }
        }

        /// <summary>
        /// Adds one report entry, with any children, under tsiCollection. Items not VisibleToUser
        /// are skipped together with all their children. A custom ClickHandler replaces
        /// reportCategory_Click.
        /// </summary>
        private void AddMenuItemToReport(ReportMenuItem menuItem, ToolStripMenuItem tsiCollection)
        {
            if (!menuItem.VisibleToUser)
            {
                return;
            }


            // the delegate that willbe called on clicking the report menu item
            EventHandler clickHandler = reportCategory_Click;
            // if someone has provided a custom clickhandler we should use that instead
            if (menuItem.ClickHandler != null)
            {
                clickHandler = menuItem.ClickHandler;
            }

            ToolStripMenuItem tsiChild = new ToolStripMenuItem();
            // Text and Name both come from the report item's Name, and each entry, submenu or
            // leaf, gets the paint hook that raises OnReportMenuItemPainting.
            tsiChild.Text = menuItem.Name;
            tsiChild.Name = menuItem.Name;
            tsiChild.Paint += new PaintEventHandler(tsmItem_Paint);


            // Submenus get no click handler; only leaves are wired to clickHandler, and children
            // are added before the parent is attached to the collection.
            if (menuItem.IsSubMenu)
            {
                // recurse over it's children
                foreach (ReportMenuItem childMenuItem in menuItem.ChildMenuItems)
                {
                    AddMenuItemToReport(childMenuItem, tsiChild);
                }
            }
            else
            {
                tsiChild.Click += clickHandler;
            }

            // add it to the given toolstrip menuitem collection
            tsiCollection.DropDownItems.Add(tsiChild);

        }

        private void tsmItem_Paint(object sender, PaintEventArgs e)
        {
            // Raised only when subscribed; the sender is cast with as, so a sender that is not a
            // ToolStripMenuItem reaches the handler as null.
            if (OnReportMenuItemPainting != null)
            {
                OnReportMenuItemPainting(sender as ToolStripMenuItem);
            }
        }

        #endregion Methods 
    }
}
