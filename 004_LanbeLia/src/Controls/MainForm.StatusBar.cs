#region

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Data.SqlClient;
using LanbeLia.Database;
using LanbeLia.Dialog.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Properties;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.Tools.Win32;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.RecordManagement;
using MelveTor.Security.User;
using MelveTor.Settings;
using MelveTor.TableViewInformation;
using MelveTor.Tools;
using static MelveTor.Tools.IxroZa;
using Settings = LanbeLia.Properties.Settings;

#endregion

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region Properties

        /// <summary>
        /// Setting this only stores the flag. The labels change on the next
        /// ShowHideCurrentIndexStatusBarLabels call, and UpdateIndexInformation also reads the flag
        /// to decide whether to write tslSortValue.
        /// </summary>
        public bool ShowSortValuesOnStatusBar
        {
            get { return _ShowSortValuesOnStatusBar; }
            set
            {
                if (_ShowSortValuesOnStatusBar == value) return;
                _ShowSortValuesOnStatusBar = value;
            }
        }

        /// <summary>
        /// A stored flag that ShowHideCurrentIndexStatusBarLabels combines, by AND, with its
        /// visible argument for the sort-index button and label. Setting it does not repaint
        /// anything by itself.
        /// </summary>
        public bool ShowSortIndexOnStatusBar
        {
            get { return _ShowSortIndexOnStatusBar; }
            set
            {
                if (_ShowSortIndexOnStatusBar == value) return;
                _ShowSortIndexOnStatusBar = value;
            }
        }

        public SecurityItem PostDateTimeSecurityItem
        {
            get { return _PostDateTimeSecurityItem; }
            set
            {
                if (_PostDateTimeSecurityItem == value) return;
                _PostDateTimeSecurityItem = value;
            }
        }

        /// <summary>
        /// Reads and writes the posting date button's Visible directly, with no separate field. The
        /// getter reports whether the item is actually shown, so it reads false while the strip
        /// itself is hidden, even after true was set.
        /// </summary>
        public bool PostDateTimeVisible
        {
            get { return systemDateToolStripButton.Visible; }
            set { systemDateToolStripButton.Visible = value; }
        }

        public SecurityItem InterestDateTimeSecurityItem
        {
            get { return _InterestDateTimeSecurityItem; }
            set
            {
                if (_InterestDateTimeSecurityItem == value) return;
                _InterestDateTimeSecurityItem = value;
            }
        }

        /// <summary>
        /// Exposes the designer's tool strip, so callers and the Refresh calls below work on the
        /// same instance.
        /// </summary>
        public ToolStrip StatusBar
        {
            get { return toolStripStatusBar; }
        }

        public DateTime CurrentSelectedDate
        {
            get { return _CurrentSelectedDate; }
        }

        public DateTime CurrentInterestDate
        {
            get { return _CurrentInterestDate; }
        }
        #endregion

        #region StatusBar Messages

        /// <summary>
        /// Rebuilds the sort-index display from the active view. A table name is taken only when
        /// ActiveView is an IRecordView. A row is passed only when that view's RecordTable holds
        /// exactly one row; for example, a table with 3 rows sends a null row.
        /// </summary>
        public void ResetStatusText()
        {
            if (InvokeRequired)
            {
                // Queues itself on the UI thread and returns at once, so the calling thread does
                // not wait for the controls to update.
                BeginInvoke(new ResetStatusTextDelegate(ResetStatusText));
                return;
            }

            string tableName = string.Empty;

            DataRow row = null;
            if (ActiveView is IRecordView)
            {
                tableName = (ActiveView as IRecordView).RecordTableName;
                if ((ActiveView as IRecordView).RecordTable.Rows.Count == 1)
                {
                    row = (ActiveView as IRecordView).RecordTable.Rows[0];
                }
            }

            // The labels are shown first, so UpdateIndexInformation can hide them again when the
            // table is unknown or the selected node is Program Setup.
            ShowHideCurrentIndexStatusBarLabels(true);
            UpdateIndexInformation(row, tableName);
            StatusBar.Refresh();
        }

        /// <summary>
        /// Fills tsbSortIndex and tslSortValue for tableName and row, but only when tableName
        /// matches the table mapped to the active view or the selected tree node. A mismatch
        /// returns without touching the labels, while an empty or unknown tableName hides them.
        /// </summary>
        public void UpdateIndexInformation(DataRow row, string tableName)
        {
            if (InvokeRequired)
            {
                // The arguments are boxed into an object array so the same call can be replayed on
                // the UI thread.
                BeginInvoke(new UpdateIndexInformationDelegate(UpdateIndexInformation), new object[] { row, tableName });
                return;
            }

            // The Program Setup node has no index to show, so the labels are hidden whatever table
            // was passed.
            if (treeViewMain.SelectedNode != null && treeViewMain.SelectedNode.Text == "Program Setup")
            {
                ShowHideCurrentIndexStatusBarLabels(false);
                return;
            }

            string viewName = string.Empty;

            // When both map to a table, the active view's ControlName takes priority over the
            // selected tree node's text.
            if (ActiveView != null && Startup.ViewNameToTableNameDictionary.ContainsKey(ActiveView.ControlName))
            {
                viewName = Startup.ViewNameToTableNameDictionary[ActiveView.ControlName];
            }
            else if (treeViewMain.SelectedNode != null && Startup.ViewNameToTableNameDictionary.ContainsKey(treeViewMain.SelectedNode.Text))
            {
                viewName = Startup.ViewNameToTableNameDictionary[treeViewMain.SelectedNode.Text];
            }

            // Under a node whose text starts with "Tables:" (in any case), the passed table name
            // becomes the expected one, so the match check below passes for it.
            if (treeViewMain.SelectedNode != null && treeViewMain.SelectedNode.Text.StartsWith("Tables:", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(tableName))
            {
                viewName = tableName;
            }

            // Example: tableName Customers with viewName Orders returns here, leaving the earlier
            // labels as they were. Customers with Customers continues to the lookup.
            if (!string.IsNullOrEmpty(tableName))
            {
                if (tableName != viewName || string.IsNullOrEmpty(viewName))
                {
                    return;
                }
            }

            // An empty name, or one missing from TableInformationDictionary, has no index data, so
            // the labels are hidden.
            if (tableName == string.Empty || !ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName))
            {
                ShowHideCurrentIndexStatusBarLabels(false);
                return;
            }

            TableInformation tableInformation = ApplicationGlobal.TableInformationDictionary[tableName];
            TableViewInformationBase information;
            information = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(tableName);

            string currentIndexName = string.Empty;
            string currentIndexValue = string.Empty;

            // Both strings are passed by reference and start empty. Whatever the helper leaves in
            // them is what the status bar shows.
            TableViewInformationHelper.GetTableInformationIndexNameAndValue(
                Startup, row, tableInformation, information, ref currentIndexName, ref currentIndexValue, false);

            tsbSortIndex.Text = currentIndexName;

            // The value label is written only when sort values are enabled. Otherwise it keeps its
            // earlier text while hidden.
            if (ShowSortValuesOnStatusBar)
            {
                tslSortValue.Text = currentIndexValue;
            }

            // Startup receives all four status bar items after the defaults are written, so any
            // change it makes overrides them.
            Startup.OnStatusBarIndexSet(tslSortIndexLabel, tsbSortIndex, tslSortValueLabel, tslSortValue, row, tableName);

            // Shows the labels again when the button is hidden, so an earlier hide by this method
            // does not last once a valid table arrives.
            if (!tsbSortIndex.Visible)
            {
                ShowHideCurrentIndexStatusBarLabels(true);
            }

            // Removing the handler before adding it keeps exactly one tsbSortIndex_Click
            // subscription, however often this method runs.
            tsbSortIndex.Click -= tsbSortIndex_Click;
            tsbSortIndex.Click += tsbSortIndex_Click;

            StatusBar.Refresh();
        }

        /// <summary>
        /// Uses tsbSortIndex as a free-text message slot. It hides the sort-index label, forces the
        /// button visible and gives it statusText, so the next UpdateIndexInformation call
        /// overwrites the message.
        /// </summary>
        public void UpdateStatusText(string statusText)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateStatusTextDelegate(UpdateStatusText), new object[] { statusText });
                return;
            }

            // Painting is unfrozen around the Refresh and then frozen again, so the message gets
            // drawn and the caller's frozen state is restored afterwards.
            bool flagFrozen = IsPaintingFrozen();
            if (flagFrozen)
            {
                FreezePainting(false);
            }

            if (tslSortIndexLabel.Visible)
            {
                tslSortIndexLabel.Visible = false;
            }

            if (!tsbSortIndex.Visible)
            {
                tsbSortIndex.Visible = true;
            }

            tsbSortIndex.Text = statusText;
            StatusBar.Refresh();

            if (flagFrozen)
            {
                FreezePainting(true);
            }
        }

        /// <summary>
        /// Uses the user database's CurrentDate when Startup says posting dates are per user, and
        /// the application database's otherwise. The date is shown as MM/dd/yyyy, where the slash
        /// is replaced by the current culture's date separator.
        /// </summary>
        private void UpdatePostingDateDisplay()
        {
            DateTime currentDate = DateTime.Today;

            if (Startup.UseUserDatabaseSpecificPostDate())
            {
                currentDate = ApplicationGlobal.UserDatabaseSettings.CurrentDate;
            }
            else
            {
                currentDate = ApplicationGlobal.ApplicationDatabaseSettings.CurrentDate;
            }

            systemDateToolStripButton.Text = "Posting Date - " + currentDate.ToString("MM/dd/yyyy");
            StatusBar.Refresh();
        }

        /// <summary>
        /// Works like UpdatePostingDateDisplay, but for InterestDate and the interest date button,
        /// with the per-user choice taken from UseUserDatabaseSpecificInterestDate.
        /// </summary>
        public void UpdateInterestDateDisplay()
        {
            DateTime currentDate = DateTime.Today;

            if (Startup.UseUserDatabaseSpecificInterestDate())
            {
                currentDate = ApplicationGlobal.UserDatabaseSettings.InterestDate;
            }
            else
            {
                currentDate = ApplicationGlobal.ApplicationDatabaseSettings.InterestDate;
            }

            interestDateToolStripButton.Text = "Interest Date - " + currentDate.ToString("MM/dd/yyyy");
            StatusBar.Refresh();
        }

        /// <summary>
        /// Each sort item is shown only when visible is true and its own setting is on. For
        /// example, visible true with ShowSortIndexOnStatusBar false and ShowSortValuesOnStatusBar
        /// true hides the index pair and shows the value pair. Every call also re-evaluates the
        /// internal-license notice.
        /// </summary>
        private void ShowHideCurrentIndexStatusBarLabels(bool visible)
        {
            tsbSortIndex.Visible = visible && ShowSortIndexOnStatusBar;
            tslSortIndexLabel.Visible = visible && ShowSortIndexOnStatusBar;

            tslSortValueLabel.Visible = visible && ShowSortValuesOnStatusBar;
            tslSortValue.Visible = visible && ShowSortValuesOnStatusBar;

            bool allProgramUserInternalLicenseVisible = false;
            // A null UserApplicationSettings is treated as the setting being off.
            if (ApplicationGlobal.UserApplicationSettings != null && ApplicationGlobal.UserApplicationSettings.ShowInternalLicenseFlagOnStatusBar)
            {
                allProgramUserInternalLicenseVisible = true;
            }

            // look for internal license, but only if it's not being used in a debug environment
            if (ApplicationGlobal.License != null && ApplicationGlobal.License.LicenseType == LicenseType.Internal && !Debugger.IsAttached && allProgramUserInternalLicenseVisible)
            {
                // This setup runs only when the notice goes from hidden to visible, so repeated
                // calls don't restart the timer or create another Font.
                if (!lbInternalNotification.Visible)
                {
                    lbInternalNotification.ForeColor = Color.Red;
                    lbInternalNotification.Visible = true;
                    lbInternalNotification.Font = new Font(lbInternalNotification.Font.FontFamily, 14, FontStyle.Bold);
                    flashInternalTimer.Interval = 500;

                    // Detaching before attaching keeps a single Tick subscription even if an
                    // earlier hide did not run.
                    flashInternalTimer.Tick -= flashInternalTimer_Tick;
                    flashInternalTimer.Tick += flashInternalTimer_Tick;

                    flashInternalTimer.Start();
                }
            }
            else
            {
                // Hiding stops the timer and detaches the handler, which undoes the attach above,
                // so the next show starts with one subscription.
                if (lbInternalNotification.Visible)
                {
                    lbInternalNotification.Visible = false;
                    flashInternalTimer.Interval = 500;
                    flashInternalTimer.Stop();
                    flashInternalTimer.Tick -= flashInternalTimer_Tick;
                }
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Clicking the sort-index button forwards to the navigation menu's Index item, but only
        /// for record or table views. When the menu is disabled, a balloon message is shown
        /// instead.
        /// </summary>
        private void tsbSortIndex_Click(object sender, EventArgs e)
        {
            if (ActiveView is IRecordView || ActiveView is TableView)
            {
                if (NavigationMenu == null)
                {
                    return;
                }

                if (!NavigationMenu.Enabled)
                {
                    BalloonTip.Show(tsbSortIndex, "Error", "You may not change sort indexes at this time.");
                    return;
                }

                // Every enabled item whose name equals "index" is clicked, not just the first.
                // ToLower uses the current culture, so both sides are lowercased by that culture's
                // rules.
                foreach (ToolStripItem item in NavigationMenuItems)
                {
                    if (item.Name.ToLower() == "Index".ToLower() && item.Enabled)
                    {
                        item.PerformClick();
                    }
                }
            }
        }

        private void flashInternalTimer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the email queue status check on each tick, and skips it when SupportsEmailQueue
        /// returns false.
        /// </summary>
        private void CheckEmailErrors_Tick(object sender, EventArgs e)
        {
            if (!SupportsEmailQueue())
            {
                return;
            }

            CheckEmailQueueStatus();
        }

        /// <summary>
        /// While FlashPostDateButton is set and the application database's CurrentDate differs from
        /// today, each tick toggles the posting date button between white on black and black on
        /// origPostDateBackColor. Ticks on a stale date go black, original, black. Any other state
        /// puts the original colors back.
        /// </summary>
        private void FlashPostDateTimer_Tick(object sender, EventArgs e)
        {
            if (ApplicationGlobal.ApplicationDatabaseSettings.FlashPostDateButton)
            {
                if (ApplicationGlobal.ApplicationDatabaseSettings.CurrentDate.Date != DateTime.Today.Date)
                {
                    if (systemDateToolStripButton.BackColor == Color.Black)
                    {
                        // black flash, change back to original
                        systemDateToolStripButton.BackColor = origPostDateBackColor;
                        systemDateToolStripButton.ForeColor = Color.Black;
                    }
                    else
                    {
                        // orig color back, flash black
                        systemDateToolStripButton.BackColor = Color.Black;
                        systemDateToolStripButton.ForeColor = Color.White;
                    }
                }
                else
                {
                    if (systemDateToolStripButton.BackColor != origPostDateBackColor)
                    {
                        systemDateToolStripButton.BackColor = origPostDateBackColor;
                        systemDateToolStripButton.ForeColor = Color.Black;
                    }
                }
            }
            else
            {
                if (systemDateToolStripButton.BackColor != origPostDateBackColor)
                {
                    systemDateToolStripButton.BackColor = origPostDateBackColor;
                    systemDateToolStripButton.ForeColor = Color.Black;
                }
            }

            // The interest button uses the same FlashPostDateButton switch and original back color
            // as the posting button. It compares the per-user or application InterestDate, chosen
            // the same way as in UpdateInterestDateDisplay.
            DateTime currentInterestDate = DateTime.Today;

            if (Startup.UseUserDatabaseSpecificInterestDate())
            {
                currentInterestDate = ApplicationGlobal.UserDatabaseSettings.InterestDate.Date;
            }
            else
            {
                currentInterestDate = ApplicationGlobal.ApplicationDatabaseSettings.InterestDate.Date;
            }

            if (ApplicationGlobal.ApplicationDatabaseSettings.FlashPostDateButton)
            {
                if (currentInterestDate != DateTime.Today.Date)
                {
                    if (interestDateToolStripButton.BackColor == Color.Black)
                    {
                        // black flash, change back to original
                        interestDateToolStripButton.BackColor = origPostDateBackColor;
                        interestDateToolStripButton.ForeColor = Color.Black;
                    }
                    else
                    {
                        // orig color back, flash black
                        interestDateToolStripButton.BackColor = Color.Black;
                        interestDateToolStripButton.ForeColor = Color.White;
                    }
                }
                else
                {
                    if (interestDateToolStripButton.BackColor != origPostDateBackColor)
                    {
                        interestDateToolStripButton.BackColor = origPostDateBackColor;
                        interestDateToolStripButton.ForeColor = Color.Black;
                    }
                }
            }
            else
            {
                if (interestDateToolStripButton.BackColor != origPostDateBackColor)
                {
                    interestDateToolStripButton.BackColor = origPostDateBackColor;
                    interestDateToolStripButton.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Opens the toast message summary as a modal dialog and disposes it once closed.
        /// </summary>
        private void tsbMessages_Click(object sender, EventArgs e)
        {
            using (ToastMessageSummary dialog = new ToastMessageSummary())
            {
                dialog.ShowDialog();
            }
        }
        #endregion

        #region Create Demo Database

        /// <summary>
        /// Restores the demo databases onto the local default SQL Server instance and switches the
        /// saved settings to them. Failures come back as a failed ErrorCode rather than an
        /// exception, and empty demo file names count as success with nothing done.
        /// </summary>
        private ErrorCode LoadInitialDemoDBs()
        {
            if (string.IsNullOrEmpty(ApplicationGlobal.ApplicationConstants.DemoDatabaseFileName) || string.IsNullOrEmpty(ApplicationGlobal.ApplicationConstants.DemoAdminDatabaseFileName))
            {
                return new ErrorCode(true);
            }

            try
            {
                string databaseFolderLocation = string.Empty;
                string hostname = Dns.GetHostName();

                // The server is hostname\instance, and the default data folder found there is
                // passed along as the location for the restored files.
                databaseFolderLocation = DataTools.GetDefaultMSSQLDataFolder(hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer(), string.Empty, string.Empty);

                // The backup files and the settings file both live in the all-users data path, so
                // it must exist before any restore. A creation error returns a failed ErrorCode
                // instead of throwing.
                if (!Directory.Exists(MiscTools.GetAllUsersDataPath()))
                {
                    try
                    {
                        DirectoryInfo dirInfo = Directory.CreateDirectory(MiscTools.GetAllUsersDataPath());

                        if (dirInfo == null)
                        {
                            return new ErrorCode(false, "Failed to create windows user data folder:\n" + MiscTools.GetAllUsersDataPath());
                        }
                    }
                    catch
                    {
                        return new ErrorCode(false, "Failed to create windows user data folder:\n" + MiscTools.GetAllUsersDataPath());
                    }
                }


                //blank admin database
                ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] = SecurityAccess.WriteRead;
                // The admin connection targets master, with empty login fields and
                // ApplicationType.Unknown. The current user has just been given WriteRead for the
                // application type, before any restore runs.
                DatabaseConnectionInformation dbLoginInformation;
                dbLoginInformation = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.Unknown, hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer(), "master", string.Empty, string.Empty, databaseFolderLocation);

                DatabaseManager dbMgr = new DatabaseManager();

                ErrorCode result = new ErrorCode();
                ErrorCode result2 = new ErrorCode();

                // The admin backup is restored only when AdminDemoDBExists reports it absent. When
                // skipped, result keeps its freshly constructed value for the check below.
                if (!AdminDemoDBExists())
                {
                    result = dbMgr.RestoreDatabaseViaServer(Path.Combine(MiscTools.GetAllUsersDataPath(), ApplicationGlobal.ApplicationConstants.DemoAdminDatabaseFileName), "Admin", dbLoginInformation, null, null, ApplicationType.Unknown);
                }

                if (!result.Success)
                {
                    return new ErrorCode(false, "An Error occurred while trying to install the demo administration database: " + result.Message);
                }

                //run temporary Bank code here to allow a combine database option (until we have a actual Bank Program)
                if (ApplicationDatabaseSettings.BankModuleIsSeperateDatabase && ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule))
                {
                    // Restores the bank database only when the bank module is a separate database
                    // linked to this application type. result is reused, so a skipped bank restore
                    // leaves the admin outcome in place for the check.
                    DatabaseConnectionInformation bnkDbLoginInformation = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.BankModule, hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer(), "Examples_Bank", string.Empty, string.Empty, databaseFolderLocation);

                    if (!BankDemoDBExists())
                    {
                        result = dbMgr.RestoreDatabaseViaServer(Path.Combine(MiscTools.GetAllUsersDataPath(), ApplicationGlobal.ApplicationConstants.DemoBankDatabaseFileName), "Examples_Bank", bnkDbLoginInformation, null, null, ApplicationType.BankModule);
                    }

                    if (!result.Success)
                    {
                        return new ErrorCode(false, "An Error occurred while trying to install the demo banks database: " + result.Message);
                    }
                }

                // The application database is restored under the real application type, unlike the
                // Unknown type used for admin.
                DatabaseConnectionInformation newDbLoginInformation = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationGlobal.ApplicationConstants.ApplicationType, hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer(), "master", string.Empty, string.Empty, databaseFolderLocation);

                // delete database if it exists
                try
                {
                    // Any earlier Examples_Test copy, named with the provider's prefix, is deleted
                    // first. Any exception there is swallowed, so the restore still runs.
                    LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
                    string databasePrefix = provider.GetDatabasePrefix() + "Examples_Test";
                    dbMgr.DeleteDatabase(databasePrefix, newDbLoginInformation);
                }
                catch
                {
                }

                // A failed restore here returns before the marker is deleted or settings are
                // changed, so FirstDemoLoad still reports a first load.
                result = dbMgr.RestoreDatabaseViaServer(Path.Combine(MiscTools.GetAllUsersDataPath(), ApplicationGlobal.ApplicationConstants.DemoDatabaseFileName), "Examples_Test", newDbLoginInformation, null, null, ApplicationGlobal.ApplicationConstants.ApplicationType);

                if (!result.Success)
                {
                    return new ErrorCode(false, "An Error occurred while trying to install the demo application database: " + result.Message);
                }

                // Deleting FirstLoad.xml makes FirstDemoLoad return false from then on.
                File.Delete(Path.Combine(MiscTools.GetAllUsersDataPath(), "FirstLoad.xml"));

                // Points the admin and application logins at the local default instance, using
                // DbDefaultTools' default credentials, then writes the settings to
                // ProgramSettings.dat in the all-users path.
                ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType = DatabaseConfigurationType.LocalDefault;
                ApplicationGlobal.DatabaseSettings.AdminDatabaseLogin = DbDefaultTools.DefaultN();
                ApplicationGlobal.DatabaseSettings.AdminDatabasePassword = DbDefaultTools.DefaultP();
                ApplicationGlobal.DatabaseSettings.DatabaseLogin = DbDefaultTools.DefaultN();
                ApplicationGlobal.DatabaseSettings.DatabasePassword = DbDefaultTools.DefaultP();

                ApplicationGlobal.DatabaseSettings.AdminDatabaseServer = hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer();
                ApplicationGlobal.DatabaseSettings.AdminDatabaseName = "Admin";

                ApplicationGlobal.DatabaseSettings.DatabaseServer = hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer();
                SettingsManager<DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, MiscTools.GetAllUsersDataPath() + "ProgramSettings.dat", true);
                // These two fields are set only after the save returns without throwing.
                _UseFirstLoadDatabase = true;
                _FirstLoadDemoDatabase = "Examples_Test";
            }
            catch (Exception e)
            {
                // An unexpected exception becomes a failed ErrorCode, with details built from the
                // exception and the license.
                return new ErrorCode(false, "Error loading sample databases...", ExceptionTools.GetExceptionDetailsString(e, ApplicationGlobal.License));
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Connects to master on the local default instance with Windows authentication and counts
        /// sysdatabases rows named D000Admin. Any exception, such as an unreachable server, gives
        /// false, and the caller then attempts the restore.
        /// </summary>
        private bool AdminDemoDBExists()
        {
            try
            {
                string hostname = Dns.GetHostName();

                using (SqlConnection conn = new SqlConnection("Server=" + hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer() + ";Database=master;Trusted_Connection=True;"))
                {
                    conn.Open();
                    string command = "select count(name) from sysdatabases where name = 'D000Admin'";

                    using (SqlCommand comm = new SqlCommand(command, conn))
                    {
                        return DataTools.ToType<int>(comm.ExecuteScalar()) > 0;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as AdminDemoDBExists, for the bank database name. It also gives false on any
        /// exception.
        /// </summary>
        private bool BankDemoDBExists()
        {
            try
            {
                string hostname = Dns.GetHostName();

                using (SqlConnection conn = new SqlConnection("Server=" + hostname + @"\" + DbDefaultTools.DefaultSqlInstanceNameWithoutServer() + ";Database=master;Trusted_Connection=True;"))
                {
                    conn.Open();
                    string command = "select count(name) from sysdatabases where name = 'D032Examples_Bank'";

                    using (SqlCommand comm = new SqlCommand(command, conn))
                    {
                        return DataTools.ToType<int>(comm.ExecuteScalar()) > 0;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion Create Demo Database

        #region Methods

        /// <summary>
        /// BackgroundWorker handler that puts the ErrorCode into e.Result for the completion
        /// handler. Exceptions are already caught inside LoadInitialDemoDBs.
        /// </summary>
        private void LoadDemoDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = LoadInitialDemoDBs();
        }

        /// <summary>
        /// True only when FirstLoad.xml exists in the all-users path and no debugger is attached.
        /// The path is joined by plain concatenation, the same way as in the settings save above.
        /// </summary>
        private bool FirstDemoLoad()
        {
            if (Debugger.IsAttached || !File.Exists(MiscTools.GetAllUsersDataPath() + "FirstLoad.xml"))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Internet Tools

        /// <summary>
        /// Hides the status bar tooltip on leave so it does not stay up after the pointer moves off
        /// an item.
        /// </summary>
        private void statusBarItem_MouseLeave(object sender, EventArgs e)
        {
            if (statusBarToolTip.Active)
            {
                statusBarToolTip.Hide(this);
            }
        }

        /// <summary>
        /// The text falls back from ToolTipText to Text to Name, each time
        /// StringExtensions.IsNullOrEmpty reports empty. The tip is placed at the cursor in client
        /// coordinates, raised 30 pixels when the top-level form is maximized (cursor y 640 becomes
        /// 610), and hides after 5000 ms.
        /// </summary>
        private void statusBarItem_MouseEnter(object sender, EventArgs e)
        {
            if (statusBarToolTip.Active)
            {
                statusBarToolTip.Hide(this);
            }

            Point position = PointToClient(Cursor.Position);

            ToolStripItem tsItem = sender as ToolStripItem;
            string msg = tsItem.ToolTipText;

            if (StringExtensions.IsNullOrEmpty(msg))
            {
                msg = tsItem.Text;
            }

            if (StringExtensions.IsNullOrEmpty(msg))
            {
                msg = tsItem.Name;
            }

            int y = position.Y;
            if (TopLevelBRALANORForm.WindowState == FormWindowState.Maximized)
            {
                y = y - 30;
            }

            statusBarToolTip.Show(msg, this, position.X, y, 5000);
        }

        #endregion

        #region DLL Wrappers

        /// <summary>
        /// Looks for a tray button whose text is "JALTARO Applications" (case-insensitive) and
        /// calls AddSystemTrayIcon when none is found, including when the tray or its toolbar
        /// cannot be located at all.
        /// </summary>
        private void CheckSystemTrayIcon()
        {
            // Finds the taskbar window by class name. If it is missing, the enumeration is skipped
            // and _systemTrayHandle keeps whatever an earlier call stored.
            IntPtr systemTrayContainerHandle = User32.FindWindow("Shell_TrayWnd", null);
            if (systemTrayContainerHandle != IntPtr.Zero)
            {
                User32.EnumChildWindows(systemTrayContainerHandle, FindNotifyWindowCallback, 0);
            }

            //Locate the toolbar within the tray
            bool icons_found = false;
            if (_systemTrayHandle != IntPtr.Zero)
            {
                RECT r = new RECT();
                //Repaint the tray icons to ensure the list is up to date
                if (User32.GetClientRect(_systemTrayHandle, out r))
                {
                    // Sends a message to each point of the sweep. lParam puts y*20+10 in the high
                    // word and x in the low word; for example, y 2 and x 15 give (50 << 16) | 15.
                    for (int y = 0; y < r.Bottom - 1; y++)
                    {
                        for (int x = 0; x < r.Right; x++)
                        {
                            User32.SendMessage(_systemTrayHandle, 0x0200, IntPtr.Zero, (IntPtr)(((y * 20) + 10) << 16 | x));
                        }
                    }
                }

                // The reply to 0x0418 is used as the number of buttons to read. Each button is
                // fetched from the tray's process, and the loop stops at the first match.
                uint buttonCount = User32.SendMessage(_systemTrayHandle, 0x0418, 0, 0);
                for (int i = 0; i < buttonCount; i++)
                {
                    TBBUTTON tbButton = new TBBUTTON();
                    string text = string.Empty;
                    IntPtr ipWindowHandle = IntPtr.Zero;

                    bool result = GetTBButton(_systemTrayHandle, i, ref tbButton, ref text, ref ipWindowHandle);

                    if (result)
                    {
                        if (text.ToLower() == "JALTARO Applications".ToLower())
                        {
                            icons_found = true;
                            break;
                        }
                    }
                }
            }

            if (!icons_found)
            {
                AddSystemTrayIcon();
            }
        }

        /// <summary>
        /// Enumeration callback. Each window's children are searched before its own title, read up
        /// to 256 characters, is checked. A title equal to "Notification Area" (in any case) is
        /// stored in _systemTrayHandle and returns 0 to stop that enumeration; otherwise it returns
        /// 1 to continue.
        /// </summary>
        private int FindNotifyWindowCallback(IntPtr hWnd, uint lParam)
        {
            StringBuilder buffer = new StringBuilder(256);
            User32.GetWindowText(hWnd, buffer, buffer.Capacity);

            User32.EnumChildWindows(hWnd, FindNotifyWindowCallback, 0);
            if (buffer.ToString().ToLower() == "Notification Area".ToLower())
            {
                _systemTrayHandle = hWnd;
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Reads button i of a toolbar owned by another process. On success it fills tbButton, text
        /// and ipWindowHandle and returns true; on failure it returns false, and the out values may
        /// be partly filled.
        /// </summary>
        private unsafe bool GetTBButton(IntPtr hToolbar, int i, ref TBBUTTON tbButton, ref string text, ref IntPtr ipWindowHandle)
        {
            byte[] buffer = new byte[4096];

            uint processId;
            User32.GetWindowThreadProcessId(hToolbar, out processId);
            // Opens the toolbar's owning process, because the toolbar writes its replies into that
            // process's memory. The data is staged there and then copied back.
            IntPtr hProcess = Kernel32.OpenProcess(0x001F0FFF, false, processId);

            if (hProcess == IntPtr.Zero)
            {
                return false;
            }

            // Allocates one 4096-byte block in that process, used first for the button record and
            // then for its text. Every failure path below frees it and closes the process handle
            // before returning false.
            IntPtr ipTBButtonBuffer = Kernel32.VirtualAllocEx(
                hProcess, IntPtr.Zero, new UIntPtr(4096),
                0x1000, 0x04);

            if (ipTBButtonBuffer == IntPtr.Zero)
            {
                Kernel32.CloseHandle(hProcess);
                return false;
            }

            // tbButton is pinned so ReadProcessMemory can copy sizeof(TBBUTTON) bytes straight
            // into the caller's struct. A zero reply to the request for button i counts as
            // failure.
            fixed (TBBUTTON* pTbButton = &tbButton)
            {
                IntPtr ipTbButton = new IntPtr(pTbButton);

                int dataSize = (int)User32.SendMessage(hToolbar, 0x0417, (IntPtr)i, ipTBButtonBuffer);
                if (dataSize == 0)
                {
                    Kernel32.VirtualFreeEx(hProcess, ipTBButtonBuffer, UIntPtr.Zero, 0x8000);
                    Kernel32.CloseHandle(hProcess);
                    return false;
                }

                int bytesRead = 0;
                IntPtr ipBytesRead = new IntPtr(&bytesRead);

                bool buttonRead = Kernel32.ReadProcessMemory(hProcess, ipTBButtonBuffer, ipTbButton,
                                                          new UIntPtr((uint)sizeof(TBBUTTON)), ipBytesRead);

                if (!buttonRead)
                {
                    Kernel32.VirtualFreeEx(hProcess, ipTBButtonBuffer, UIntPtr.Zero, 0x8000);
                    Kernel32.CloseHandle(hProcess);
                    return false;
                }
            }

            fixed (byte* pBuffer = buffer)
            {
                IntPtr ipBuffer = new IntPtr(pBuffer);

                // The text request uses the button's idCommand and returns a character count, with
                // -1 meaning failure. The whole 4096-byte block is copied back and charLength
                // UTF-16 characters are decoded; a single space is treated as no text.
                int charLength = (int)User32.SendMessage(hToolbar, 0x044B, (IntPtr)tbButton.idCommand, ipTBButtonBuffer);
                if (charLength == -1)
                {
                    Kernel32.VirtualFreeEx(hProcess, ipTBButtonBuffer, UIntPtr.Zero, 0x8000);
                    Kernel32.CloseHandle(hProcess);
                    return false;
                }

                int bytesRead = 0;
                IntPtr ipBytesRead = new IntPtr(&bytesRead);

                bool textRead = Kernel32.ReadProcessMemory(hProcess, ipTBButtonBuffer, ipBuffer,
                                                          new UIntPtr(4096), ipBytesRead);

                if (!textRead)
                {
                    Kernel32.VirtualFreeEx(hProcess, ipTBButtonBuffer, UIntPtr.Zero, 0x8000);
                    Kernel32.CloseHandle(hProcess);
                    return false;
                }

                text = Marshal.PtrToStringUni(ipBuffer, charLength);

                if (text == " ")
                {
                    text = string.Empty;
                }
            }

            fixed (byte* pBuffer = buffer)
            {
                IntPtr ipBuffer = new IntPtr(pBuffer);
                // dwData is treated as an address inside the tray's process. Its first 4 bytes are
                // read, and reading fewer than 4 counts as failure.
                IntPtr ipDWData = new IntPtr((long)tbButton.dwData);

                int bytesRead = 0;
                IntPtr ipBytesRead = new IntPtr(&bytesRead);

                bool dataRead = Kernel32.ReadProcessMemory(hProcess, ipDWData, ipBuffer,
                                                          new UIntPtr(4), ipBytesRead);

                if (!dataRead)
                {
                    Kernel32.VirtualFreeEx(hProcess, ipTBButtonBuffer, UIntPtr.Zero, 0x8000);
                    Kernel32.CloseHandle(hProcess);
                    return false;
                }

                if (bytesRead != 4)
                {
                    Kernel32.VirtualFreeEx(hProcess, ipTBButtonBuffer, UIntPtr.Zero, 0x8000);
                    Kernel32.CloseHandle(hProcess);
                    return false;
                }

                // The bytes are converted in machine byte order, little-endian on x86 and x64, so
                // the bytes 52, 18, 0, 0 give 4660. Only 32 bits are read for the handle.
                int windowHandle = BitConverter.ToInt32(buffer, 0);
                ipWindowHandle = new IntPtr(windowHandle);
            }

            // The success path releases the remote block and the process handle, just as the
            // failure paths do.
            Kernel32.VirtualFreeEx(hProcess, ipTBButtonBuffer, UIntPtr.Zero, 0x8000);
            Kernel32.CloseHandle(hProcess);

            return true;
        }

        #endregion
    }
}
