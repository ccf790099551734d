using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace LanbeLia.Controls
{
    /// <summary>
    /// The part of the main window that the other pieces lean on: the fields behind their
    /// properties, the startup sequence (DoStartup), the login values from the command line and
    /// the per view toolbars.
    /// </summary>
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region Private Fields

        /// <summary>The FirstLoadDemoDatabase value that names no demo database.</summary>
        private const string _FIRSTLOADDBBLANKSTRING = "<blank>";

        private ApplicationStartup _Startup;
        private IMainControl _ActiveView;
        private ProgramSetup _ProgramSetupControl;
        private UserControl _TreeUserControl;
        private UserControl _TreeUserControl2;
        private TreeNode _InitialNode;
        private TableViewDisplayTypes _TableViewDisplayType = TableViewDisplayTypes.UseSingleTableViewNode;
        private SecurityItem _InterestDateTimeSecurityItem;
        private SecurityItem _PostDateTimeSecurityItem;
        private DoCustomQuickBlock _OnDoCustomQuickBlock;
        private DoCustomQuickMark _OnDoCustomQuickMark;
        private bool? _UsesEmailQueue;

        private bool _DoNotReloadRecordOnSave;
        private bool _ExpandOuterTreeByDefaultOnly;
        private bool _FullScreenButtonAlwaysAvailable;
        private bool _FullScreenMode;
        private bool _IsInitializing;
        private bool _LoggedOut;
        private bool _MaximizeTreeHeight;
        private bool _OverrideTreeHeight;
        private bool _Respawned;
        private bool _ShowSortValuesOnStatusBar = true;
        private bool _SilentDebugTestLogin;
        private bool _SilentSchemaUpdate;
        private bool _SkipSchemaUpdating;
        private bool _SpecialSetFocusOnTableViewSelected;
        private bool _SuspendInvalidLicenseHandler;
        private bool _UseFirstLoadDatabase;

        /// <summary>Set when the value came from the command line rather than the login dialog.</summary>
        private bool usernameSet;
        private bool passwordSet;
        private bool passwordHashSet;

        /// <summary>True while a logout click runs, so a second click does not nest another.</summary>
        private bool InLogoutClick;

        /// <summary>Raised by ToolStripBase_Click for a toolbar button.</summary>
        private ToolBarEventHandler tbButtonClicked;

        private TaskbarNotifier toastMessageWindow;
        private NotifyIcon systemTrayIcon;
        private CommentNavigatorForm commentNavigatorForm;
        private LanbeLia.Dialog.Common.ProgressDialog databaseProgressDlg;
        private ToolStripMenuItem reportFavoritesItem;

        /// <summary>The UI thread's context, so the remote shutdown countdown can update the toast from its timer.</summary>
        private System.Threading.SynchronizationContext multicasterApplicationContext;

        /// <summary>Who asked for the remote shutdown, shown in the countdown toast.</summary>
        private string requestorUserName;
        private string requestorDisplayName;

        /// <summary>The restore in progress (0 the program database, 1 the bank database): its slot of the progress bar.</summary>
        private int _currentDB;

        /// <summary>Set by the cancel button of the setup file version check.</summary>
        private bool _updateFileBackgroupWorkerCancelled;

        /// <summary>True between SuspendMemoryFlushing and ResumeMemoryFlushing.</summary>
        private bool memoryFlushingSuspended;

        /// <summary>The control that had the focus when a splitter drag started.</summary>
        private Control splitContainerLastFocusedControl;

        #endregion Private Fields

        #region Startup

        /// <summary>
        /// The application's startup object. Setting it also points the startup object back at
        /// this main window.
        /// </summary>
        public ApplicationStartup Startup
        {
            get { return _Startup; }
            set
            {
                _Startup = value;
                if (_Startup != null)
                {
                    _Startup.MainForm = this;
                }
            }
        }

        /// <summary>
        /// Starts the program and starts it again after a logout. Before the login: the splash,
        /// the application constants, the local database settings, the licence, MSDTC and the
        /// demo databases; then the login and the database checks (AuthenticateUser); then the
        /// security items, views, menus, toolbars, tech support utilities and timers.
        /// </summary>
        public void DoStartup()
        {
            IsInitializing = true;
            InitializeStartupProgress();
            InitializeApplicationConstants();

            LoadDatabaseSettingsNew();
            AutoFillDefaultSettingsForDemoIfEmpty();

            // The licence check stays in force: without a licence the program does not start.
            if (!LoadProgramLicense())
            {
                startupProgress.Hide();
                QuitProgram(false);
                return;
            }

            CheckTransactionCoordinator();
            if (FirstDemoLoad())
            {
                LoadDemoDatabases();
            }

            startupProgress.Hide();
            AuthenticateUser();
            if (ApplicationGlobal.User == null || !ApplicationGlobal.User.Authenticated)
            {
                return;
            }

            CopyLicenseFromSharedProgramFolderIfApplicable();

            if (!_LoggedOut)
            {
                _Startup.LoadSecurity();
                _Startup.LoadTechSupportUtilities();
                _Startup.InitializeMainForm();
            }

            startupProgress.UpdateStatus("Loading Views", 90);
            LoadApplicationViews();
            ReloadMenus();
            _Startup.SetupApplication();
            if (_TableViewSubControl != null)
            {
                _TableViewSubControl.UpdateTableViewLabel(this);
            }

            SetFaqMenuText();
            EnableEmailQueueBtn();
            EnableProgramSecurityDocumentDownload();
            AddBackupToBlankIfDebugging();
            SetupToolTipsOnStatusBarButtons();

            CheckSqlBackupServiceVersion();
            CheckJournalEntryPostingStatus();
            CheckEmailQueueStatus();
            CheckForCriticalUpdates();

            if (!_LoggedOut)
            {
                AddSystemTrayMenu();
                SendResolutionInfo();
                CheckForDotNet40();
                CheckForSql2008();
                CheckAndAddFixSeedsStoredProc();
                _Startup.InitializeNetworkUpdateTimer();
                _Startup.InitializeGlobalSchemaTimer();
            }

            startupProgress.Hide();
            IsInitializing = false;
        }

        /// <summary>
        /// Empties the login values; the command line (ParseStartupArguments) sets them again
        /// after the constructor.
        /// </summary>
        private void InitalizeAutoLoginValues()
        {
            _Username = string.Empty;
            _Password = string.Empty;
            _PasswordHash = string.Empty;
            _EncodedUserName = string.Empty;
            usernameSet = false;
            passwordSet = false;
            passwordHashSet = false;
        }

        /// <summary>
        /// A shared program folder named in DefaultProgramSettings.xml replaces the one stored in
        /// the admin database, once, when the user can write to it.
        /// </summary>
        private void VerifyCommonFolderTransition()
        {
            if (string.IsNullOrEmpty(_OverwriteCommonFolderFromDefaultSettings))
            {
                return;
            }

            string commonDir = _OverwriteCommonFolderFromDefaultSettings;
            _OverwriteCommonFolderFromDefaultSettings = string.Empty;

            if (!HasAccessToCommonFile(Path.Combine(commonDir, "DefaultProgramSettings.xml"), commonDir))
            {
                CommonFolderAccessErrorForm.ShowErrorMessage(string.Format("You do not have read and write access to the shared program folder '{0}' named in DefaultProgramSettings.xml. The shared program folder was left as it was.", commonDir), "Error");
                return;
            }

            ErrorCode result = CommonFolderToolsForms.SetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType, commonDir, "Common Folder Set From DefaultProgramSettings.xml.");
            if (!result.Success)
            {
                MiscTools.DisplayError(result, false);
            }
        }

        #endregion Startup

        #region Login Values

        public string Username
        {
            get { return _Username; }
            set
            {
                _Username = value ?? string.Empty;
                usernameSet = true;
            }
        }

        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = value ?? string.Empty;
                passwordSet = true;
            }
        }

        public string EncodedUserName
        {
            get { return _EncodedUserName; }
            set { _EncodedUserName = value ?? string.Empty; }
        }

        public string PasswordHash
        {
            get { return _PasswordHash; }
            set
            {
                _PasswordHash = value ?? string.Empty;
                passwordHashSet = true;
            }
        }

        public string LicenseFilename
        {
            get { return _LicenseFilename; }
            set { _LicenseFilename = value; }
        }

        public string DatabaseToOpen
        {
            get { return _DatabaseToOpen; }
            set { _DatabaseToOpen = value ?? string.Empty; }
        }

        #endregion Login Values

        #region Toolbars

        /// <summary>The toolbar of the current view; the designer's empty toolbar when there is none.</summary>
        public ToolStrip ToolBar
        {
            get
            {
                ToolStrip toolStrip;
                if (_CurrentToolbar != null && toolStripDictionary.TryGetValue(_CurrentToolbar, out toolStrip))
                {
                    return toolStrip;
                }
                return toolStripMain;
            }
        }

        /// <summary>The view whose toolbar is shown; only that toolbar is visible.</summary>
        public string CurrentToolbar
        {
            get { return _CurrentToolbar; }
            set
            {
                _CurrentToolbar = value ?? string.Empty;
                foreach (KeyValuePair<string, ToolStrip> pair in toolStripDictionary)
                {
                    pair.Value.Visible = pair.Key == _CurrentToolbar;
                }
            }
        }

        public bool ToolBarEnabled
        {
            get { return ToolBar.Enabled; }
            set { ToolBar.Enabled = value; }
        }

        /// <summary>
        /// Adds a view's toolbar to the toolbar panel, with the navigation button in front when
        /// asked. A toolbar added again under the same name replaces the first.
        /// </summary>
        public void AddToolstrip(string viewName, ToolStrip toolStrip, bool addNavigationButton)
        {
            ToolStrip old;
            if (toolStripDictionary.TryGetValue(viewName, out old))
            {
                panelToolStrip.Controls.Remove(old);
            }

            if (addNavigationButton)
            {
                AddNavigationToolbarButtons(toolStrip);
            }

            toolStrip.Dock = DockStyle.Fill;
            toolStrip.ImageList = ApplicationGlobal.ImageList;
            toolStrip.Visible = viewName == _CurrentToolbar;
            toolStripDictionary[viewName] = toolStrip;
            panelToolStrip.Controls.Add(toolStrip);
        }

        public bool HasToolstrip(string viewName)
        {
            return toolStripDictionary.ContainsKey(viewName);
        }

        /// <summary>Takes a view's toolbar out of the toolbar panel, when it has one.</summary>
        public void RemoveToolstrip(string viewName)
        {
            ToolStrip toolStrip;
            if (viewName != null && toolStripDictionary.TryGetValue(viewName, out toolStrip))
            {
                panelToolStrip.Controls.Remove(toolStrip);
                toolStripDictionary.Remove(viewName);
                toolStrip.Dispose();
            }
        }

        /// <summary>Drops every view's toolbar and has the startup object build them again.</summary>
        public void ReloadToolbars()
        {
            foreach (ToolStrip toolStrip in toolStripDictionary.Values)
            {
                panelToolStrip.Controls.Remove(toolStrip);
                toolStrip.Dispose();
            }
            toolStripDictionary.Clear();

            if (_Startup != null)
            {
                _Startup.LoadToolbars();
            }
            CurrentToolbar = _CurrentToolbar;
        }

        /// <summary>Puts the back (navigation history) button and a separator at the front of the toolbar.</summary>
        public void AddNavigationToolbarButtons(ToolStrip toolStrip)
        {
            toolStrip.Items.Insert(0, new ToolStripSeparator());
            toolStrip.Items.Insert(0, NavigationStackManager.GetNewNavigationButton());
        }

        public Image GetToolBarImage(ToolBarImage toolBarImage)
        {
            return ApplicationGlobal.ImageList.Images[(int)toolBarImage];
        }

        /// <summary>
        /// Fills the Quick Search menu and the four quick search links of the tree panel. Items
        /// take F4, F5, F6 and F7 in order unless they override their hot key.
        /// </summary>
        public void SetQuickSearchItems(List<QuickSearchItem> items)
        {
            BLinkLabel[] links = { linkLabelQuickSearch1, linkLabelQuickSearch2, linkLabelQuickSearch3, linkLabelQuickSearch4 };
            BLabel[] hotKeys = { labelQuickSearchHotkey1, labelQuickSearchHotkey2, labelQuickSearchHotkey3, labelQuickSearchHotkey4 };

            QuickSearchMenuItems.Clear();
            int linkIndex = 0;
            for (int i = 0; i < items.Count; i++)
            {
                QuickSearchItem item = items[i];
                Keys hotKey = item.OverrideHotKey ? item.HotKey : Keys.F4 + i;

                if (!item.OnlyShowInPanel)
                {
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(item.ItemText);
                    menuItem.ShortcutKeys = hotKey;
                    menuItem.Tag = item;
                    menuItem.Click += quickSearchItem_Click;
                    QuickSearchMenuItems.Add(menuItem);
                }

                if (!item.OnlyShowInToolstrip && linkIndex < links.Length)
                {
                    links[linkIndex].Text = item.ItemText;
                    links[linkIndex].Tag = item;
                    links[linkIndex].LinkClicked -= quickSearchLink_LinkClicked;
                    links[linkIndex].LinkClicked += quickSearchLink_LinkClicked;
                    links[linkIndex].Visible = true;
                    hotKeys[linkIndex].Text = hotKey.ToString();
                    hotKeys[linkIndex].Visible = true;
                    linkIndex++;
                }
            }

            for (; linkIndex < links.Length; linkIndex++)
            {
                links[linkIndex].Visible = false;
                hotKeys[linkIndex].Visible = false;
            }
        }

        private void quickSearchItem_Click(object sender, EventArgs e)
        {
            RunQuickSearch((sender as ToolStripItem).Tag as QuickSearchItem);
        }

        private void quickSearchLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RunQuickSearch((sender as Control).Tag as QuickSearchItem);
        }

        private void RunQuickSearch(QuickSearchItem item)
        {
            if (item == null || !QuickSearchEnabled)
            {
                return;
            }
            if (MainUserControl != null && !MainUserControl.RequestSave())
            {
                return;
            }
            _Startup.OnQuickSearchItemClicked(item);
        }

        #endregion Toolbars

        #region System Tray

        /// <summary>The tray icon that CheckSystemTrayIcon looks for by its text.</summary>
        private void AddSystemTrayIcon()
        {
            if (systemTrayIcon != null)
            {
                return;
            }
            systemTrayIcon = new NotifyIcon(components);
            systemTrayIcon.Text = "JALTARO Applications";
            systemTrayIcon.Icon = (ParentForm != null && ParentForm.Icon != null) ? ParentForm.Icon : SystemIcons.Application;
            systemTrayIcon.Visible = true;
        }

        private void systemTrayCheckTimer_Tick(object sender, EventArgs e)
        {
            CheckSystemTrayIcon();
            if (systemTrayIcon != null)
            {
                systemTrayCheckTimer.Interval = 60000;
            }
        }

        #endregion System Tray
    }
}
