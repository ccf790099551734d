/*
 * Dialog for editing a unit's default admin database connection and optionally copying it to the
 * unit's application rows. OnLoad seeds the connection control from the unit row, and the
 * control's events then enable Apply and Cancel. When the dialog closes with OK and a live
 * connection, OnClosing asks for the scope and calls SaveChanges. SaveChanges writes the unit row
 * and the chosen application rows, may fill in an empty DLL location from the admin database on a
 * background worker, then accepts all changes and saves through the settings manager.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime;
using System.Windows.Forms;

using Telsavel.Administration.Controls;

using Telsavel.Objects.DataSets;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;

namespace Telsavel.Administration.Forms
{
    public partial class EditAdminDatabaseForm : BRALANORForm
    {
        #region Private Members
        /// <summary>
        /// Set once in the constructor; its DataSet and Save are used only during SaveChanges and
        /// the background check.
        /// </summary>
        private DotNetApplicationSettingsManager _SettingsManager;
        #endregion

        #region Public Properties
        /// <summary>
        /// Its DefaultAdmin fields seed the control on load and are overwritten on a confirmed
        /// save.
        /// </summary>
        public DotNetApplicationSettings.UnitRow Unit { get; private set; }
        public DotNetApplicationSettingsManager SettingsManager
        { get { return _SettingsManager; } }

        #endregion

        #region Constructor

        public EditAdminDatabaseForm(DotNetApplicationSettingsManager settingsManager, DotNetApplicationSettings.UnitRow unit)
        {
            this.InitializeComponent();
            this.Unit = unit;
            this._SettingsManager = settingsManager;
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Apply begins disabled; only a connected status from the control turns it on.
            btnOk.Enabled = false;

            // Subscribed before SetInitialValues, so any status change that call raises reaches
            // the handlers.
            dbAdmin.ConnectedStatusChanged += new LanbeLia.Controls.Internal.ConnectedStatusChangedEvent(dbAdmin_ConnectedStatusChanged);
            dbAdmin.DisableControlsForConnect += new LanbeLia.Controls.Internal.DisableControlsForConnectEvent(dbAdmin_DisableControlsForConnect);

            // Only when all four fields are empty are the user name and password filled from
            // DbDefaultTools; server and name stay empty. These values go into the unit row at
            // once, before the user confirms anything.
            if (this.Unit.DefaultAdminDatabaseServer.IsNullOrEmpty() && this.Unit.DefaultAdminDatabaseName.IsNullOrEmpty() && this.Unit.DefaultAdminUserName.IsNullOrEmpty() && this.Unit.DefaultAdminPassword.IsNullOrEmpty())
            {
                //Set connection to default connection...
                this.Unit.DefaultAdminUserName = DbDefaultTools.DefaultN();
                this.Unit.DefaultAdminPassword = DbDefaultTools.DefaultP();
            }

            // The type is fixed to Microsoft_SQL with ApplicationType.None, whatever the unit row
            // holds.
            this.dbAdmin.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, this.Unit.DefaultAdminDatabaseServer, this.Unit.DefaultAdminDatabaseName, this.Unit.DefaultAdminUserName, this.Unit.DefaultAdminPassword, string.Empty));
        }

        private void dbAdmin_ConnectedStatusChanged(bool connected)
        { btnOk.Enabled = connected; }

        /// <summary>
        /// The Cancel button takes the flag passed by the control as its enabled state.
        /// </summary>
        private void dbAdmin_DisableControlsForConnect(bool enable)
        { btnCancel.Enabled = enable; }

        /// <summary>
        /// A result other than OK closes without saving. OK without a connection cancels the close.
        /// Otherwise the user picks a scope, and dismissing that picker keeps the form open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (this.DialogResult != DialogResult.OK)
            { return; }
            else if(!this.dbAdmin.Connected)
            { e.Cancel = true; return; }

            // Index 0 applies to every application row; index 1 limits the update to rows that
            // have their own database name or server.
            using (GetListItem item = new GetListItem(new string[] { "Apply to ALL Applications", "Apply Only to Setup Applications" }, "Choose Option"))
            {
                if (item.ShowDialog() != DialogResult.OK)
                { e.Cancel = true; return; }

                SaveChanges(item.SelectedIndex == 0);
            }
        }

        /// <summary>
        /// Connection values are copied only while the control is connected. The DLL location check
        /// and the final save run either way.
        /// </summary>
        private void SaveChanges(bool applyToAll)
        {
            if (this.dbAdmin.Connected)
            {
                this.Unit.DefaultAdminDatabaseServer = this.dbAdmin.DatabaseServer;
                this.Unit.DefaultAdminUserName = this.dbAdmin.DatabaseLogin;
                this.Unit.DefaultAdminPassword = this.dbAdmin.DatabasePassword;
                this.Unit.DefaultAdminDatabaseType = (int)DatabaseType.Microsoft_SQL;
                this.Unit.DefaultAdminDatabaseName = this.dbAdmin.DatabaseName;

                // Row filter example: with applyToAll false, a row with an empty DatabaseName but
                // DatabaseServer set is updated. A row with both empty is skipped.
                foreach (DotNetApplicationSettings.ApplicationSettingsRow row in this.Unit.GetApplicationSettingsRows())
                {
                    if (applyToAll || !row["DatabaseName"].ToType<string>().IsNullOrEmpty() || !row["DatabaseServer"].ToType<string>().IsNullOrEmpty())
                    {
                        row.AdminDatabaseServer = this.dbAdmin.DatabaseServer;
                        row.AdminUserName = this.dbAdmin.DatabaseLogin;
                        row.AdminPassword = this.dbAdmin.DatabasePassword;
                        row.AdminDatabaseType = (int)DatabaseType.Microsoft_SQL;
                        row.AdminDatabaseName = this.dbAdmin.DatabaseName;
                        // Each updated row is marked unchanged right away. The dataset-wide
                        // AcceptChanges below covers the rest.
                        row.AcceptChanges();
                    }
                }
            }

            //Check to see if Dll Location is null and attempt to check update from database.
            if (this.SettingsManager.DataSet.RemoteSite.Rows.Count > 0 && this.SettingsManager.DataSet.RemoteSite[0].DllLocation.SafeTrim().IsNullOrEmpty())
            {
                // The order and count must match the unpacking in BackgroundWorker_DoWork: server,
                // login, password, type, database name.
                object[] args = new object[] { this.dbAdmin.DatabaseServer, this.dbAdmin.DatabaseLogin, this.dbAdmin.DatabasePassword, (int)DatabaseType.Microsoft_SQL, this.dbAdmin.DatabaseName };
                using (ProgressDialog dialog = new ProgressDialog("Checking Admin Database for Valid Dll Location Path...", "Admin Database Check", args))
                {
                    dialog.Style = ProgressBarStyle.Marquee;
                    dialog.MinimumDisplayTime = 2000;
                    dialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                    // Modal, so the DLL check finishes before the changes are accepted and saved
                    // below.
                    dialog.ShowDialog();
                }
            }

            // Changes are accepted before Save, so the saved dataset holds no pending row states.
            this.Unit.AcceptChanges();
            this.SettingsManager.DataSet.AcceptChanges();
            this.SettingsManager.Save();
        }

        /// <summary>
        /// Runs on the dialog's background worker. It unpacks the connection arguments, loads
        /// AdministrationSettings from that database, and copies CommonDLLFolder into the first
        /// RemoteSite row. Failures are reported through an ErrorCode in e.Result rather than
        /// thrown.
        /// </summary>
        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            // A missing or short argument array ends the work with a failure ErrorCode and leaves
            // the data untouched.
            if (args == null || args.Length < 5)
            { e.Result = new ErrorCode(false, "Invalid arguments detected.  Update command aborted."); return; }

            string server = args[0].ToType<string>();
            string login = args[1].ToType<string>();
            string password = args[2].ToType<string>();
            int databaseType = args[3].ToType<int>();
            string catalog = args[4].ToType<string>();

            // Starts as a default ErrorCode; each failure below is combined into it.
            ErrorCode result = new ErrorCode();

            DatabaseConnectionInformation connection = new DatabaseConnectionInformation((DatabaseType)databaseType, ApplicationType.None, server, catalog, login, password, string.Empty, true);
            if (connection == null)
            { result.CombineErrorCode(new ErrorCode(false, string.Format("Could not establish a connection to Server: {0} Database: {1}.  ", server, catalog))); }
            else
            {
                try
                {
                    //Get Dll Location From Admin Settings
                    AdministrationSettings adminSettings = new AdministrationSettings(connection);
                    // Load fills adminSettings from the admin database. If it throws, the catch
                    // records the server, database and exception details.
                    BaseSettingsManager.Load(adminSettings);

                    //Update underlying data
                    if (SettingsManager.DataSet.RemoteSite.Rows.Count > 0)
                    { SettingsManager.DataSet.RemoteSite[0].DllLocation = adminSettings.CommonDLLFolder; }
                }
                catch (Exception ex)
                { result.CombineErrorCode(new ErrorCode(false, string.Format("An error occurred while attempting to check Admin Settings for Server: {0} Database: {1}: {2}", server, catalog, ex.GetExceptionDetailsString()))); }
            }

            e.Result = result;
            return;
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Apply is refused with a message when there is no connection. Setting DialogResult closes
        /// the modal form, which runs OnClosing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!this.dbAdmin.Connected)
            { BMessageBox.ShowError("You currently do not have a valid database connection, please enter a valid connection if you wish to apply your changes to all applications."); return; }

            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        { this.DialogResult = DialogResult.Cancel; }

        #endregion
    }
}
