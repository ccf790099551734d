/*
 * Sets up and drives the main window: it builds its image lists and fonts, publishes itself and
 * its status bar through ApplicationGlobal, and subscribes the handlers that follow. Tree view
 * events turn a node selection into an active view, but only after the current control agrees to
 * save. Key handling sends Escape back to a record's table view and, in developer sessions, lets
 * digit shortcuts point the application at another SQL Server through SetServer and the
 * switch-database dialog. When the table view sub-control changes table, both panels reload and
 * Startup is told which table is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Properties;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data.SqlClient;
using MelveTor.Licensing;
using MelveTor.Tools;
using MelveTor;
using LanbeLia.Dialog.Base;
using MelveTor.Data;
using LanbeLia.Dialog.Common;
using GetValue = LanbeLia.Dialog.Common.GetValue;
using SwitchCurrentApplicationDatabase = LanbeLia.Database.SwitchCurrentApplicationDatabase;

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region Private Fields

        /// <summary>
        /// User name taken from login dialog.
        /// </summary>
        private string _Username = "";

        /// <summary>
        /// Starts empty and is set elsewhere when a particular database should be opened.
        /// </summary>
        private string _DatabaseToOpen = "";

        private string _PasswordHash = "";

        private List<ToolStripItem> _ViewMenuItems = new List<ToolStripItem>();

        /// <summary>
        /// A new instance of the StartupProgress class, used
        /// to accurate reflect startup progress
        /// </summary>
        private StartupProgress startupProgress = new StartupProgress();

        /// <summary>
        /// A count of the number of databases
        /// </summary>
        private int _dbCount = 1;

        /// <summary>
        /// Starts as string.Empty rather than null, so string operations on it need no null check.
        /// </summary>
        private string _EncodedUserName = string.Empty;

        /// <summary>
        /// The time left on the remoteShutdownTimer.
        /// </summary>
        private double remoteShutdownTimerTimeLeft = 10000; // 10 seconds

        /// <summary>
        /// QA Servers
        /// </summary>
        private List<string> listQaServers = new List<string>(new[] { "qahost3.example", "qahost1.example", "qahost4.example", "qahost2.example", "qahost5.example" });

        /// <summary>
        /// If true then the quick search buttons will be executed.
        /// </summary>
        private bool _QuickSearchEnabled = true;

        /// <summary>
        /// The license file name. "license.dat" is the default
        /// </summary>
        private string _LicenseFilename = "license.dat";

        /// <summary>
        /// If set to DB Name, then the specified 
        /// demo database will be loaded instead.
        /// </summary>
        private string _FirstLoadDemoDatabase = string.Empty;

        private string _OverwriteCommonFolderFromDefaultSettings = string.Empty;

        private string _Password = "";
        /// <summary>
        /// Defaults to showing the sort index; callers turn it off.
        /// </summary>
        private bool _ShowSortIndexOnStatusBar = true;

        /// <summary>
        /// Captured when the form is created and truncated to midnight, so it holds today's date
        /// with no time part.
        /// </summary>
        private DateTime _CurrentSelectedDate = DateTime.Now.Date;

        private DateTime _CurrentInterestDate = DateTime.Now.Date;
        /// <summary>
        /// These resolve to System.Windows.Forms.Timer, so their Tick handlers run on the UI thread
        /// and may touch controls directly.
        /// </summary>
        private Timer flashPostDateTimer = new Timer();
        private Timer flashInternalTimer = new Timer();
        private Timer checkEmailErrorsTimer = new Timer();
        /// <summary>
        /// The post date field's resting colour, kept so the flash timer can restore it after each
        /// flash.
        /// </summary>
        private Color origPostDateBackColor = Color.FromArgb(232, 232, 232);

        private Timer systemTrayCheckTimer = new Timer();
        /// <summary>
        /// Stays IntPtr.Zero until a tray handle has been found, so zero means "not located yet".
        /// </summary>
        private IntPtr _systemTrayHandle = IntPtr.Zero;

        /// <summary>
        /// Name of the toolbar now shown, used as a key into toolStripDictionary; empty means none
        /// has been chosen yet.
        /// </summary>
        private string _CurrentToolbar = string.Empty;

        /// <summary>
        /// A dictionary of the toolstrips used by
        /// all views.
        /// </summary>
        private Dictionary<string, ToolStrip> toolStripDictionary = new Dictionary<string, ToolStrip>();

        /// <summary>
        /// Tree height used when the default layout is overridden, in pixels.
        /// </summary>
        private int _OverriddenTreeHeight = 100;

        /// <summary>
        /// Created when the field is initialised rather than when first used, so the constructor
        /// can subscribe to its TableViewChanged event before any table view is shown.
        /// </summary>
        private TableViewLeftControl _TableViewSubControl = new TableViewLeftControl();

        private bool _UseVerboseTableNodeText = true;

        /// <summary>
        /// A list of controls and their max heights.
        /// </summary>
        private Dictionary<UserControl, int> controlHeights = new Dictionary<UserControl, int>();

        private int[] treeSplitterPadding = new int[] { 43, 81, 94, 106, 118 };

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Creates a new instance of the MainForm class
        /// </summary>
        public MainForm()
        {
            // Must run first, because every designer-created control used below is only assigned
            // here.
            InitializeComponent();

            //------------------------------------------------------------------
            // This code cannot be allowed to execute when viewed in the
            // designer or else it can crash VisualStudio. Only execute once the form
            // is opened at runtime.
            //------------------------------------------------------------------
            if (UserInterface.ControlTools.DesignMode())
            {
                return;
            }

            // These helpers run before the DesignMode check has any say over the rest, but after
            // it, so none of them runs inside the Visual Studio designer.
            InitializeCommentNavigator();
            InitalizeAutoLoginValues();
            BuildToolbarImageLists();

            // Published globally before anything else runs, so other code can write status text
            // through ApplicationGlobal without holding a reference to this form.
            ApplicationGlobal.StatusBar = toolStripStatusBar;

            #region OneTime

            // Other code reaches the tree through this global; treeViewMain_AfterSelect uses
            // ApplicationGlobal.MainForm.Tree when its event has no node.
            ApplicationGlobal.MainForm = this;

            navigationToolStripMenuItem.DropDown.ImageList = ApplicationGlobal.ImageList;

            // The main toolstrip starts hidden; each view's own toolbar is shown in its place once
            // a view is chosen.
            toolStripMain.Visible = false;
            toolStripMain.ImageList = ApplicationGlobal.ImageList;
            treeViewMain.ImageList = ApplicationGlobal.TreeImageList;

            // The license manager's event holds a reference to this form for as long as the
            // subscription lasts.
            ProgramLicenseManager.InvalidLicense += ProgramLicenseManager_InvalidLicense;

            mainMenu.Paint += mainMenu_Paint;
            mainMenu.ItemClicked += mainMenu_ItemClicked;

            // Each status bar item first gets the application's default font, then has it scaled
            // by the GUI scale factor. The order matters, because scaling before the font swap
            // would be lost when the default font replaced it.
            foreach (ToolStripItem item in toolStripStatusBar.Items)
            {
                item.Font = LanbeLia.UserInterface.ControlTools.GetBralanorDefaultFont(item.Font);
                item.Font = LanbeLia.UserInterface.ControlTools.ScaleFont(item.Font,
                    ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
            }

            // A static event, so this form stays subscribed to navigation selections for the life
            // of the process.
            LanbeLia.UserInterface.NavigationStackManager.NavigationItemSelected += navigationStackManager_NavigationItemSelected;
            _TableViewSubControl.TableViewChanged += _TableViewSubControl_TableViewChanged;

            // A fix to allow tooltips to show especially if you move the splitter.
            splitContainer1.MouseDown += splitContainer1_MouseDown;
            splitContainer1.MouseUp += splitContainer1_MouseUp;
            splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;

            // Clicks on the empty panel area may show the "add record" hint below.
            panelMainForm.MouseClick += panelMainForm_MouseClick;

            #endregion OneTime
        }

        #endregion Public Constructors

        #region Event Handlers

        private void panelMainForm_MouseClick(object sender, MouseEventArgs e)
        {
            // Only record controls can show the hint; every other view ignores panel clicks.
            if (MainUserControl is RecordControl == false)
                return;

            RecordControl rc = MainUserControl as RecordControl;

            if (rc == null)
                return;

            // The hint appears only when the record table is loaded and has no rows; a null table
            // shows nothing.
            if (rc.RecordTable != null && rc.RecordTable.Rows.Count <= 0)
            {
                // Display "Add Record Hint"
                ToolStripItem addToolStripItem = null;

                // The Add button is found by name, matching either of the two names toolbars give
                // it; if neither is present, no hint is shown.
                foreach (ToolStripItem toolStripItem in this.MainFormControl.ToolBar.Items)
                {
                    if (toolStripItem.Name == "Add" || toolStripItem.Name == "toolbarButtonAdd")
                    {
                        addToolStripItem = toolStripItem;
                        break;
                    }
                }

                if (addToolStripItem == null)
                    return;

                // A click inside the Add button's content rectangle shows no hint, since the user
                // is already at the button.
                if (!addToolStripItem.ContentRectangle.Contains(e.X, e.Y))
                {
                    // A single shared balloon tip is reused, so it is hidden first to clear any
                    // earlier hint before it is formatted again.
                    LanbeLia.UserInterface.BalloonTip newBalloonTip = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                    newBalloonTip.Hide();
                    newBalloonTip.Format(addToolStripItem, BalloonTipType.HoverBalloon, "Hint", "Click here to add a new " + rc.RecordManager.TableInfo.RecordTypeName + ".", BalloonAlignment.BottomLeft, BalloonTipIcon.Info);
                    newBalloonTip.Show();
                }
            }
        }

        /// <summary>
        /// Handles key press events for the main form, including 
        /// change current database keyboard shortcuts (Ctrl+Alt+number).
        /// </summary>
        public void OnMainFormKeyPressed(KeyEventArgs e)
        {
            // While the hosting form is in edit mode, no shortcut below is handled.
            if ((this.Parent as BRALANORForm).EditMode)
                return;

            if (Tree != null && Tree.SelectedNode != null)
            {
                // Keys are forwarded to Startup only once the tree has a selected node.
                _Startup.HandleKeyDown(e);
            }

            // ESC goes back a table view...
            if (e.KeyCode == Keys.Escape && ToolBar.Enabled && MainUserControl is RecordControl)
            {
                // Escape returns to a table view only when the record is being viewed rather than
                // edited, the control allows it, and Startup maps its control name to a table
                // view.
                var recordControl = (RecordControl)MainUserControl;
                if (recordControl.RecordEditMode == RecordEditMode.View
                    && recordControl.AllowEscapeToTableView)
                {
                    if (Startup.RecordControlToTableViewDictionary.ContainsKey(recordControl.ControlName))
                    {
                        // Marked handled before navigating, so the Escape press is consumed here.
                        e.Handled = true;

                        if (TableViewDisplayType == TableViewDisplayTypes.CustomNodes)
                        {
                            // Focus is requested only when the target is a TableView, so other
                            // view kinds keep their own focus handling.
                            if (Startup.ViewDictionary[recordControl.TableViewToEscapeTo] is TableView)
                            {
                                this.SpecialSetFocusOnTableViewSelected = true; // Ensure focused gets on control
                            }
                            SelectNode(recordControl.TableViewToEscapeTo);
                        }
                        else if (TableViewDisplayType == TableViewDisplayTypes.UseSingleTableViewNode)
                        {
                            if (Startup.ViewDictionary[recordControl.TableViewToEscapeTo] is TableView)
                            {
                                this.SpecialSetFocusOnTableViewSelected = true; // Ensure focused gets on control

                                // Setup the table view tree ...
                                TableViewSubControl.SuspendEvents();
                                this.SelectNode("Tables");
                                TableViewSubControl.ResumeEvents();
                                _TableViewSubControl.SetActiveTable(recordControl.TableViewToEscapeTo);
                            }
                            else
                            {
                                SelectNode(recordControl.TableViewToEscapeTo);
                            }
                        }
                    }
                }
            }

            // Raised for every key that reaches this point, including an Escape already handled
            // above; subscribers can inspect e.Handled.
            if (MainFormKeyPressed != null)
            {
                //Raise the MainFormKeyPressed Event
                MainFormKeyPressed(this, e);
            }

            //------------------------------------------------------------------
            // 3/10/2015
            // When Developers are using the application, allow for switching
            // databases with different shortcuts
            //------------------------------------------------------------------

            if (Debugger.IsAttached || (ApplicationGlobal.License != null &&
                                        ApplicationGlobal.License.LicenseType == LicenseType.CleaningUp && (Environment.MachineName.ToLower()
                                                                                                                    .Contains("devstation1".ToLower()) ||
                                                                                                            Environment.MachineName.ToLower().Contains("devstation2".ToLower()))))
            {
                // Only the shortcuts below set server; it stays empty when no shortcut matched,
                // and then nothing further happens.
                string server = string.Empty;
                string user = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
                string pass = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
                string dataFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;

                DatabaseType databaseType = ApplicationGlobal.DatabaseSettings.DatabaseType;
                ApplicationType appType = ApplicationGlobal.ApplicationConstants.ApplicationType;

                // Each digit matches either its numeric keypad key or the top-row key, whose key
                // value is the character code, for example 49 for "1" and 51 for "3". So
                // Ctrl+Shift+3 selects the third server in this list.
                if (e.Control && e.Shift)
                {
                    if (e.KeyCode == Keys.NumPad1 || e.KeyValue == 49) // key = 1
                        server = @"DEVHOST1.EXAMPLE\BRALANOR16";
                    else if (e.KeyCode == Keys.NumPad2 || e.KeyValue == 50) // key = 2
                        server = @"DEVHOST1.EXAMPLE\BRALANOR12";
                    else if (e.KeyCode == Keys.NumPad3 || e.KeyValue == 51) // key = 3
                        server = @"DEVHOST2.EXAMPLE\R208";
                    else if (e.KeyCode == Keys.NumPad4 || e.KeyValue == 52) // key = 4
                        server = @"DEVHOST3.EXAMPLE\BRALANOR";
                    else if (e.KeyCode == Keys.NumPad5 || e.KeyValue == 53) // key = 5
                        server = @"devhost4.example\bralanor";
                    else if (e.KeyCode == Keys.NumPad6 || e.KeyValue == 54) // key = 6
                        server = @"QAHOST3.EXAMPLE\bralanor";
                    else if (e.KeyCode == Keys.NumPad7 || e.KeyValue == 55) // key = 7
                        server = @"DEVHOST5.EXAMPLE\BRALANOR";
                    else if (e.KeyCode == Keys.NumPad8 || e.KeyValue == 56) // key = 8
                        server = @"DEVHOST6.EXAMPLE\BRALANOR";
                    else if (e.KeyCode == Keys.NumPad9 || e.KeyValue == 57) // key = 9
                        server = @"DEVHOST7.EXAMPLE\R208";
                }
                else if (e.Control && e.Alt)
                {
                    // Ctrl+Alt+1 asks for any server name. If the dialog is cancelled, server
                    // stays empty and no switch happens. Ctrl+Alt+5, 6 and 7 are not mapped.
                    if (e.KeyCode == Keys.NumPad1 || e.KeyValue == 49) // key = 1
                    {
                        using (GetValue getValue = new GetValue("Enter a server name:", typeof(String)))
                        {
                            if (getValue.ShowDialog() == DialogResult.OK)
                            {
                                server = getValue.Value.ToString();
                            }
                        }
                    }
                    else if (e.KeyCode == Keys.NumPad2 || e.KeyValue == 50) // key = 2
                        server = @"DEVHOST8.EXAMPLE\BRALANOR12";
                    else if (e.KeyCode == Keys.NumPad3 || e.KeyValue == 51) // key = 3
                        server = @"DEVHOST8.EXAMPLE\BRALANOR14";
                    else if (e.KeyCode == Keys.NumPad4 || e.KeyValue == 52) // key = 4
                        server = @"DEVHOST8.EXAMPLE\BRALANOR16";
                    else if (e.KeyCode == Keys.NumPad8 || e.KeyValue == 56) // key = 8
                        server = @"DEVHOST9.EXAMPLE\SQL12";
                    else if (e.KeyCode == Keys.NumPad9 || e.KeyValue == 57) // key = 9
                        server = @"QAHOST2.EXAMPLE\BRALANOR16";
                }

                if (!String.IsNullOrEmpty(server))
                {
                    // Views are hidden before the connection settings change underneath them.
                    HideApplicationViews();

                    // Both old servers are saved first, so a cancelled dialog can restore them
                    // through SetServer.
                    string oldServer = ApplicationGlobal.DatabaseSettings.DatabaseServer;
                    string oldAdminServer = ApplicationGlobal.AdministrationSettings.DbInfo.ServerName;

                    //------------------------------------------------------------------
                    // Step 1 - Set Server
                    //------------------------------------------------------------------

                    SetServer(server, server);

                    // The dialog picks a database on the new server. Any result other than OK puts
                    // back the previous main and admin servers, but form.DatabaseChanged is still
                    // checked afterwards.
                    using (SwitchCurrentApplicationDatabase form = new SwitchCurrentApplicationDatabase())
                    {
                        DialogResult result = form.ShowDialog();

                        if (result != DialogResult.OK)
                        {
                            //------------------------------------------------------------------
                            // User Did not select server. 
                            // Try changing back to original values.
                            //------------------------------------------------------------------
                            SetServer(oldServer, oldAdminServer);
                        }

                        if (form.DatabaseChanged)
                        {
                            // After a change, the admin connection is taken from the database
                            // settings and the shared databases for the current group are loaded
                            // from it.
                            ApplicationGlobal.AdministrationSettings.DbInfo =
                                ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
                            ApplicationGlobal.ApplicationDatabaseSettings.
                                LoadSharedDBsForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
                        }

                        // For these two QA hosts, the current user's name is replaced with a
                        // per-machine user. Machines matching neither name keep the existing user.
                        if (server.ContainsCaseInsensitive("qahost1.example") || server.ContainsCaseInsensitive("qahost2.example"))
                        {
                            string empireUser = string.Empty;
                            if (Environment.MachineName.ToLower().Contains("devstation1".ToLower()))
                            {
                                empireUser = "devuser1";
                            }
                            else if (Environment.MachineName.ToLower().Contains("devstation2".ToLower()))
                            {
                                empireUser = "devuser2";
                            }

                            if (!empireUser.IsNullOrEmpty())
                            {
                                // The user object has no public setter for this, so the private
                                // _Username instance field is written by reflection. If the field
                                // is not found, the user is left unchanged.
                                FieldInfo userNameField = ApplicationGlobal.User.GetType().GetField("_Username", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);
                                if (userNameField != null)
                                    userNameField.SetValue(ApplicationGlobal.User, empireUser);
                            }
                        }

                        // Passes true when the dialog changed the database or the server differs
                        // from before. After a cancel, oldServer was restored in the settings but
                        // the local server still holds the new name, so the flag is usually still
                        // true.
                        UpdateAfterDatabaseChanges(form.DatabaseChanged || oldServer != server);
                    }
                }
            }
        }

        private void SetServer(string server, string serverAdmin)
        {
            // Change events are suspended while logins, passwords, servers and folders are set one
            // after another, so listeners do not react to half-updated settings.
            ApplicationGlobal.DatabaseSettings.SuspendEvents();

            // Because && binds tighter than ||, the "dev19" and "bralanor19b" exclusions apply
            // only to servers starting with QAHOST2.EXAMPLE. Every QAHOST1.EXAMPLE server takes
            // this branch regardless.
            if (server.ToLower().StartsWith("QAHOST1.EXAMPLE".ToLower()) || server.ToLower().StartsWith("QAHOST2.EXAMPLE".ToLower()) && !server.ToLower().Contains("dev19") && !server.ToLower().Contains("bralanor19b"))
            {
                ApplicationGlobal.DatabaseSettings.DatabaseLogin = "qauser";

                // Inside the QA branch, the password depends on the name. "QAHOST1.EXAMPLE\dev18"
                // contains "dev" and gets the dev password, while "QAHOST1.EXAMPLE\dev17" is
                // excluded by the second test and gets the QA password.
                if (server.ContainsCaseInsensitive("dev") && !server.ContainsCaseInsensitive("dev17"))
                    ApplicationGlobal.DatabaseSettings.DatabasePassword = "<dev-password>";
                else
                    ApplicationGlobal.DatabaseSettings.DatabasePassword = "<qa-password>";
            }
            else if (server.ToLower().StartsWith("DEVHOST9.EXAMPLE\\SQL12".ToLower()))
            {
                ApplicationGlobal.DatabaseSettings.DatabaseLogin = "";
                ApplicationGlobal.DatabaseSettings.DatabasePassword = "";
            }
            else
            {
                // Any server not matched above uses the defaults from DbDefaultTools for both
                // login and password.
                ApplicationGlobal.DatabaseSettings.DatabaseLogin = DbDefaultTools.DefaultN();
                ApplicationGlobal.DatabaseSettings.DatabasePassword = DbDefaultTools.DefaultP();
            }

            // Set to "Admin" first, so only the DEVHOST9 SQL12 branch below overrides it.
            ApplicationGlobal.DatabaseSettings.AdminDatabaseName = "Admin";
            if (serverAdmin.ToLower().StartsWith("QAHOST1.EXAMPLE".ToLower()) || serverAdmin.ToLower().StartsWith("QAHOST2.EXAMPLE".ToLower()) && !serverAdmin.ToLower().Contains("dev19") && !serverAdmin.ToLower().Contains("bralanor19b"))
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = "qauser";

                if (serverAdmin.ContainsCaseInsensitive("dev") && !serverAdmin.ContainsCaseInsensitive("dev17"))
                    ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = "<dev-password>";
                else
                    ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = "<qa-password>";
            }
            else if (serverAdmin.ToLower().StartsWith("DEVHOST9.EXAMPLE\\SQL12".ToLower()))
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabaseName = "Examples";
                ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = "";
                ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = "";
            }
            else
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = DbDefaultTools.DefaultN();
                ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = DbDefaultTools.DefaultP();
            }

            ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = serverAdmin;
            ApplicationGlobal.DatabaseSettings.DatabaseServer = server;

            // The folder is asked from the admin server using the credentials just set. An empty
            // answer leaves the existing AdminDatabasePath unchanged.
            string dbPath = DataTools.GetDefaultMSSQLDataFolder(ApplicationGlobal.DatabaseSettings.AdminDatabaseServer,
                ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin, ApplicationGlobal.DatabaseSettings.AdminDatabasePassword);

            if (!string.IsNullOrEmpty(dbPath))
            {
                ApplicationGlobal.DatabaseSettings.AdminDatabasePath = dbPath;
            }

            // dbPath is reused for the main server. An empty answer leaves DataFolder unchanged,
            // but the empty value still goes into the admin DbInfo below.
            dbPath = DataTools.GetDefaultMSSQLDataFolder(ApplicationGlobal.DatabaseSettings.DatabaseServer,
                ApplicationGlobal.DatabaseSettings.DatabaseLogin, ApplicationGlobal.DatabaseSettings.DatabasePassword);
            if (!String.IsNullOrEmpty(dbPath))
            {
                ApplicationGlobal.DatabaseSettings.DataFolder = dbPath;
            }

            // The admin connection info is built from the main server with the default credentials
            // and the main data folder, not from serverAdmin or the logins chosen above.
            ApplicationGlobal.AdministrationSettings.DbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.Empire, server, "Admin", DbDefaultTools.DefaultN(), DbDefaultTools.DefaultP(), dbPath);

            ApplicationGlobal.DatabaseSettings.ResumeEvents();
            // Assigning the admin server to itself runs its setter again now that events are no
            // longer suspended.
            ApplicationGlobal.DatabaseSettings.AdminDatabaseServer =
                ApplicationGlobal.DatabaseSettings.AdminDatabaseServer;
        }

        /// <summary>
        /// Puts the given control into the table layout cell that held the tree, copying the tree's
        /// Dock and Anchor. The treeViewMain field still refers to the removed tree.
        /// </summary>
        public void ReplaceTree(Control control)
        {
            TableLayoutPanelCellPosition position =
                this.bTableLayoutPanel1.GetCellPosition(this.treeViewMain);

            control.Dock = this.treeViewMain.Dock;

            control.Anchor = this.treeViewMain.Anchor;

            this.bTableLayoutPanel1.Controls.Remove(this.treeViewMain);

            this.bTableLayoutPanel1.Controls.Add(control, position.Column, position.Row);
        }

        #endregion Event Handlers

        #region Protected Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Takes the four quick search links out of the tab order, so tabbing moves between the
            // main controls only.
            this.linkLabelQuickSearch1.TabStop = false;
            this.linkLabelQuickSearch2.TabStop = false;
            this.linkLabelQuickSearch3.TabStop = false;
            this.linkLabelQuickSearch4.TabStop = false;
        }

        #endregion Protected Methods

        #region Public Events

        public event MainFormKeyPressEvent MainFormKeyPressed;

        public event MainFormApplicationTypeForUpdateLog OnGetAppTypeForUpdateLog;

        #endregion Public Events

        #region Public Properties

        public bool DoNotReloadRecordOnSave
        {
            get => _DoNotReloadRecordOnSave;
            set
            {
                if (_DoNotReloadRecordOnSave == value) return;
                _DoNotReloadRecordOnSave = value;
            }
        }

        /// <summary>
        /// The designer does not serialize this property while it equals false.
        /// </summary>
        [DefaultValue(false)]
        public bool SuspendInvalidLicenseHandler
        {
            get => _SuspendInvalidLicenseHandler;
            set
            {
                if (_SuspendInvalidLicenseHandler == value) return;
                _SuspendInvalidLicenseHandler = value;
            }
        }

        public BTableLayoutPanel QuickSearchTableLayoutPanel => tableLayoutQuickSearch;

        /// <summary>
        /// This allows a consumer of this software to implement a custom quick block strategy that
        /// updates the Post Date as well as block status.
        /// Instead of receiving an EventArg the custom action gets passed the current block status.
        /// </summary>
        public DoCustomQuickBlock OnDoCustomQuickBlock
        {
            get => _OnDoCustomQuickBlock;
            set
            {
                if (_OnDoCustomQuickBlock == value) return;
                _OnDoCustomQuickBlock = value;
            }
        }

        /// <summary>
        /// This allows a consumer of this software to implement a custom quick mark strategy that
        /// updates the Post Date as well as Marked status.
        /// Instead of receiving an EventArg the custom action gets passed the current dept mark status.
        /// </summary>
        public DoCustomQuickMark OnDoCustomQuickMark
        {
            get => _OnDoCustomQuickMark;
            set
            {
                if (_OnDoCustomQuickMark == value) return;
                _OnDoCustomQuickMark = value;
            }
        }

        public bool IsInitializing
        {
            get => _IsInitializing;
            set
            {
                if (_IsInitializing == value)
                    return;
                _IsInitializing = value;
            }
        }

        public bool SkipSchemaUpdating
        {
            get => _SkipSchemaUpdating;
            set
            {
                if (_SkipSchemaUpdating == value)
                    return;
                _SkipSchemaUpdating = value;
            }
        }

        /// <summary>
        /// True to indicate the Main Form was Restarted or if "/respawn" was submitted in the parameters
        /// </summary>
        public bool Respawned
        {
            get => _Respawned;
            set
            {
                if (_Respawned == value)
                    return;
                _Respawned = value;
            }
        }

        public bool SilentDebugTestLogin
        {
            get => _SilentDebugTestLogin;
            set
            {
                if (_SilentDebugTestLogin == value)
                    return;
                _SilentDebugTestLogin = value;
            }
        }

        public bool SilentSchemaUpdate
        {
            get => _SilentSchemaUpdate;
            set
            {
                if (_SilentSchemaUpdate == value)
                    return;
                _SilentSchemaUpdate = value;
            }
        }

        #endregion Public Properties

        #region Table View Events

        /// <summary>
        /// Runs each time the sub-control switches tables. It updates the label, reloads the left
        /// panel under "Tables", loads the chosen view into the right panel, focuses its grid, and
        /// notifies Startup.
        /// </summary>
        private void _TableViewSubControl_TableViewChanged(string tableViewName)
        {
            UpdateTableViewLabel(tableViewName);

            LoadLeftPanel("Tables", tableViewName);

            // Focus is requested only after the sub-control's initial load, or when it is null, so
            // the first table load at startup does not take focus.
            if (TableViewSubControl == null || (TableViewSubControl != null && !TableViewSubControl.InitialLoad))
            {
                this.SpecialSetFocusOnTableViewSelected = true;
            }

            LoadNonControlViewsIntoRightPanel(tableViewName, true);

            // Finally, set focus on the first control on the main control
            if (MainFormControl != null && MainFormControl is TableView)
            {
                (MainFormControl as TableView).FocusDataGrid();
            }

            if (Startup != null)
            {
                Startup.OnActiveTableViewChanged(tableViewName);
            }
        }

        #endregion Table View Events

        #region Treeview events

        /// <summary>
        /// Expanding a node also selects it, unless it is already selected. During initialization
        /// only InitialNode may be selected this way, so building the tree does not switch views.
        /// </summary>
        private void treeViewMain_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == treeViewMain.SelectedNode
                || (IsInitializing && e.Node != InitialNode))
                return;

            treeViewMain.SelectedNode = e.Node;
        }

        private void treeViewMain_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (MainUserControl == null)
                return;

            // The flag is true only for the duration of the RequestSave call. If the control
            // refuses to save, the selection is cancelled and the current view stays.
            _DoNotReloadRecordOnSave = true;
            bool result = MainUserControl.RequestSave();
            _DoNotReloadRecordOnSave = false;

            if (!result)
            {
                e.Cancel = true;
            }
        }

        private void treeViewMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //Ensure we are working with a node;
            var treeNode = e.Node;

            // A selection event without a node falls back to the tree's current selection.
            if (treeNode == null)
                treeNode = ApplicationGlobal.MainForm.Tree.SelectedNode;

            string tag = Startup.GetNodeKey(treeNode);
            // Passes whether the mouse made the selection, so the view can tell a click from
            // keyboard navigation.
            SetActiveView(tag, e.Action == TreeViewAction.ByMouse);

            // The node key is stored as the initial screen, so the next start can open the same
            // view.
            if (ApplicationGlobal.UserDatabaseSettings != null)
                ApplicationGlobal.UserDatabaseSettings.InitialScreen = tag;

            //------------------------------------------------------------------
            // Set the view menu selections
            //------------------------------------------------------------------
            foreach (ToolStripItem item in mainMenu.Items)
            {
                // Only the View menu is touched. Each submenu item whose text equals the node key
                // is checked and every other one is cleared, with "Full Screen" skipped so its own
                // check state is left alone.
                if (item.Text.Equals("Vie&w"))
                {
                    ToolStripMenuItem viewMenu = (ToolStripMenuItem)item;
                    foreach (ToolStripItem subItem in viewMenu.DropDownItems)
                    {
                        if (subItem is ToolStripMenuItem
                            && subItem.Text != "Full Screen")
                        {
                            ToolStripMenuItem viewSubItemMenu = (ToolStripMenuItem)subItem;
                            if (viewSubItemMenu.Text.Equals(tag))
                            {
                                viewSubItemMenu.Checked = true;
                            }
                            else
                            {
                                viewSubItemMenu.Checked = false;
                            }
                        }
                    }
                }
            }

            if (e.Action == TreeViewAction.ByMouse)
            {
                // Deferred with BeginInvoke, so focus moves to the right panel after the tree
                // finishes handling the click. Keyboard selections leave focus on the tree until
                // Enter is pressed.
                this.BeginInvoke(new FocusFirstControlEvent(FocusRightPanelFirstControl));
            }
        }

        private void treeViewMain_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // BeginUpdate here is paired with the EndUpdate in treeViewMain_AfterCollapse, so the
            // image change and the collapse are drawn together.
            treeViewMain.BeginUpdate();
        }

        private void treeViewMain_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Only nodes using image 1 or 2 swap images: collapsing sets 1 and expanding sets 2,
            // and nodes with any other image keep it.
            if (e.Node.ImageIndex == 1 || e.Node.ImageIndex == 2)
            {
                e.Node.ImageIndex = 1;
                e.Node.SelectedImageIndex = 1;
            }
            treeViewMain.EndUpdate();
        }

        private void treeViewMain_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.ImageIndex == 1 || e.Node.ImageIndex == 2)
            {
                e.Node.ImageIndex = 2;
                e.Node.SelectedImageIndex = 2;
            }
        }

        #endregion Treeview events

        #region Keyboard events

        private void treeViewMain_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter on the tree moves focus into the right panel's first control.
            if (e.KeyCode == Keys.Return)
            {
                FocusRightPanelFirstControl();
                e.Handled = true;
            }
        }

        private void treeViewMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter and Escape characters are marked handled here, so the tree does no further
            // processing of them. The KeyUp handler and OnMainFormKeyPressed still act on those
            // keys.
            if (e.KeyChar == '\r' || e.KeyChar == (char)27)
            {
                e.Handled = true;
            }
        }

        #endregion Keyboard events

        #region Panel events

        private void splitContainer1_MouseUp(object sender, MouseEventArgs e)
        {
            if (ControlTools.DesignMode())
                return;

            // If splitContainerLastFocusedControl is null, then the form is trying to close
            if (splitContainerLastFocusedControl == null)
                return;

            // Returns focus to the control that had it before the splitter was pressed, then
            // clears the reference so a later MouseUp without a MouseDown does nothing.
            splitContainerLastFocusedControl.Focus();
            splitContainerLastFocusedControl = null;
        }

        private void splitContainer1_MouseDown(object sender, MouseEventArgs e)
        {
            if (ControlTools.DesignMode())
                return;
            // Saves the focused control when the splitter is pressed, for the MouseUp handler to
            // restore.
            splitContainerLastFocusedControl = UserInterface.ControlManager.GetFocusedControl();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The logo is repainted on every splitter move, so it is redrawn at its new size.
            navigationPaneLogo1.Refresh(); // Choppy but ok.
        }

        #endregion Panel events
    }
}
