/*
 * Edits the unit records of the settings dataset one at a time. For the current unit, a grid shows
 * the application settings rows that belong to it. Navigation, add, delete, list and rename
 * actions first reload the unit settings file. They then move the shared binding source position,
 * rebuild the grid's filtered binding through OnRecordLoaded, refresh the "Unit n of m" label, and
 * write changes back through the settings manager's Save. After SetMultipleServiceMode, the grid
 * also gains a virtual status column and Start, Stop, Install and Uninstall links; these drive
 * per-application service managers kept in a dictionary, with long operations run on progress
 * dialogs' background workers. A DLL info action builds a fixed-width text report of each used
 * application's command handler file and database schema versions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Web;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using Telsavel.Objects;
using Telsavel.Objects.DataSets;
using Telsavel.Objects.PluginManager;
using Telsavel.Objects.Tools;
using LanbeLia.Controls.Common;

namespace Telsavel.Administration.Controls
{
    /// <summary>
    /// This class handles the management of each unit added to the system.  Each unit
    /// can have its own handlers for individual applications.
    /// </summary>
    public class UnitSetupControl : ControlBase
    {
        #region Members

        // Command id used to request the database version from a command handler
        private const int GetSqlVersionCommand = (int)BaseFunctionType.GetSchemaVersion;

        // Handles dll watcher service
        private NORDEVEXServiceManager dllWatcherServiceManager = new NORDEVEXServiceManager(NORDEVEXServiceType.DLLWatcher);
        /// <summary>
        /// Binding source behind the grid. It is created on the first record load and reused
        /// afterwards. Its filter limits rows to the current unit, and its sort orders them by
        /// application name.
        /// </summary>
        private BindingSource gridBindingSource;
        /// <summary>
        /// One service manager per application type. SetMultipleServiceMode fills it for every
        /// supported application, and the install and uninstall workers add a missing entry from
        /// their background thread. Grid status text, status colour and start/stop all look
        /// managers up here, so an application without an entry shows "&lt;Error&gt;" and ignores
        /// start/stop clicks.
        /// </summary>
        private Dictionary<ApplicationType, NORDEVEXServiceManager> dictServiceManagers = new Dictionary<ApplicationType, NORDEVEXServiceManager>();

        #endregion
        #region Properties

        /// <summary>
        /// This is to the current datatable rows used in the bindingsource.
        /// </summary>
        public DotNetApplicationSettings.UnitDataTable PagableTable
        {
            // Returns the whole Unit table rather than a page of it. DoNext and DoAdd use its row
            // count and row indexes as unit positions.
            get
            {
                return DataSet.Unit;
            }
        }

        /// <summary>
        /// This porperty is used to retain the position of the binding source when the
        /// settings manager's dataset gets reloaded.
        /// </summary>
        public int BindingSourcePosition { get; set; }

        /// <summary>
        /// This property returns the typed row of the current record.
        /// </summary>
        public DotNetApplicationSettings.UnitRow CurrentRow
        {
            get
            {
                // The binding source has no current item when it holds no rows; the property then
                // returns null instead of casting.
                if ((DataRowView)BindingSource.Current == null) { return null; }

                // The current item is cast to a DataRowView and its underlying row to the typed
                // unit row, so the binding source must be bound to unit rows.
                return (DotNetApplicationSettings.UnitRow)((DataRowView)BindingSource.Current).Row;
            }
        }

        public BDataGridViewEdit Grid
        {
            get
            {
                return gridApplications;
            }
        }

        /// <summary>
        /// Returns the live dictionary itself, so entries added or replaced by a caller are seen by
        /// the status, formatting and service handlers here.
        /// </summary>
        public Dictionary<ApplicationType, NORDEVEXServiceManager> ServiceManagerDictionary
        {
            get { return dictServiceManagers; }
        }
        #endregion

        #region Constructor/Setup

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitSetupControl"/> class.
        /// </summary>
        public UnitSetupControl()
        {
            // InitializeComponent must run first because every handler attached below belongs to a
            // control it creates.
            InitializeComponent();

            // Grid_CellFormatting also sets the read-only state of Disabled cells, which
            // Grid_CellPainting reads when deciding to blank a cell, so both handlers are needed
            // together.
            this.Grid.CellFormatting += Grid_CellFormatting;
            this.Grid.MouseDoubleClick += Grid_MouseDoubleClick;
            this.Grid.CellPainting += Grid_CellPainting;

            // The Tools menu item and the three link labels get their click actions only here; the
            // designer code does not wire them.
            tsiUpdateApplicationDatabases.Click += tsiUpdateApplicationDatabases_Click;
            llQuickSetAdminDBs.MouseClick += llQuickSetAdminDBs_MouseClick;
            llquickSetApplications.MouseClick += llquickSetApplications_MouseClick;
            llViewDLLInfo.MouseClick += llViewDLLInfo_MouseClick;

            // The Disabled column is shown only under a debugger or when ServiceTools.IsBralanorHosted
            // is true.
            if (!Debugger.IsAttached && !ServiceTools.IsBralanorHosted)
            {
                // can't change if we're not in debug mode
                disabled.Visible = false;
            }
        }

        /// <summary>
        /// Switches the grid to service management mode. Each call adds another status column, four
        /// more link columns, another CellValueNeeded and CellFormatting handler, and a fresh
        /// manager for each supported application.
        /// </summary>
        public void SetMultipleServiceMode()
        {
            // In virtual mode the grid raises CellValueNeeded for cells that have no bound value,
            // which is how the status column gets its text from the service manager rather than
            // from the data table.
            this.Grid.VirtualMode = true;
            this.Grid.CellValueNeeded += gridApplications_CellValueNeeded;
            this.Grid.CellFormatting += gridApplications_CellFormatting;

            // add the status and service action columns
            DataGridViewBTextBoxColumn statusColumn = new DataGridViewBTextBoxColumn();
            // The cell text for this column is supplied by gridApplications_CellValueNeeded and
            // coloured by gridApplications_CellFormatting, which finds the column by the name set
            // just below.
            statusColumn.DataPropertyName = "dummyProperty";
            statusColumn.HeaderText = "Status";
            statusColumn.Name = "columnStatus";
            statusColumn.ReadOnly = true;
            statusColumn.Width = 90;
            statusColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            statusColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Added after the five designer columns, so the status column sits at index 5 and the
            // four link columns follow it at 6 to 9.
            this.Grid.Columns.Add(statusColumn);

            // Install and Uninstall have empty headers. Only Start and Stop get header text.
            // Each link column is added to the grid as it is created.
            DataGridViewBLinkLabelColumn columnStart = CreateLinkColumn("columnStartService", "Start", "Start", columnStartService_MouseClick);
            DataGridViewBLinkLabelColumn columnStop = CreateLinkColumn("columnStopService", "Stop", "Stop", columnStopService_MouseClick);
            DataGridViewBLinkLabelColumn columnInstall = CreateLinkColumn("columnInstallService", String.Empty, "Install", columnInstallService_MouseClick);
            DataGridViewBLinkLabelColumn columnUninstall = CreateLinkColumn("columnUninstallService", String.Empty, "Uninstall", columnUninstallService_MouseClick);

            // populate the dictionary
            foreach (ApplicationType application in DotNetApplicationSettingsManager.GetSupportedApplications())
            {
                // The indexer assignment replaces any earlier manager for the same application, so
                // a repeated entry in the supported list still leaves one manager per type.
                this.dictServiceManagers[application] = new NORDEVEXServiceManager(NORDEVEXServiceType.DotNetApplicationService, application);
            }
        }

        /// <summary>
        /// Builds one link column whose cells all show linkText and whose click is forwarded to
        /// clickHandler. The forwarded mouse arguments carry the row index that the start, stop,
        /// install and uninstall handlers use to find the application row.
        /// </summary>
        private DataGridViewBLinkLabelColumn CreateLinkColumn(
            string columnName, 
            string headerText, 
            string linkText, 
            MouseClick clickHandler)
        {
            DataGridViewBLinkLabelColumn column = new DataGridViewBLinkLabelColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.HeaderText = headerText;
            column.Name = columnName;
            // Mono sets a link column's text on the rows of its grid, so the column is in the grid first.
            this.Grid.Columns.Add(column);
            column.Text = linkText;
            column.UseColumnTextForLinkValue = true;
            column.Width = 60;

            // AllowReadOnlyClick keeps the link clickable when OnSetupBindings later marks the
            // column read-only, as it does for the Start and Stop columns in this mode.
            column.AllowReadOnlyClick = true;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // The lambda adapts the column's own click event to the handler passed in, so each
            // column triggers only its own action.
            column.MouseClick += (e) => clickHandler(e);
            return column;
        }

        /// <summary>
        /// Stop and Start both go through AttemptServiceStatusChange, which saves settings, checks
        /// the row and runs the change inside a progress dialog.
        /// </summary>
        private void columnStopService_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            this.AttemptServiceStatusChange(e.RowIndex, StatusChangeType.Stop);
        }

        private void columnStartService_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            this.AttemptServiceStatusChange(e.RowIndex, StatusChangeType.Start);
        }

        private void columnInstallService_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Header clicks arrive with a negative row index, and out-of-range indexes are
            // possible too; either way the click does nothing.
            if (e.RowIndex < 0 || e.RowIndex >= this.Grid.Rows.Count) { return; }
            // The bound item of each grid row is a DataRowView over an application settings row;
            // its ApplicationId column selects the service to install.
            DataRow dataRow = (DotNetApplicationSettings.ApplicationSettingsRow)(this.Grid.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

            if (dataRow == null) { return; }

            // The application type is given to the dialog as the worker argument, and
            // InstallService_DoWork reads it back from e.Argument.
            ApplicationType serviceType = dataRow["ApplicationId"].ToType<ApplicationType>();
            using (
                ProgressDialog dialog = new ProgressDialog("Installing service, please wait...", "Installing Service", serviceType))
            {
                dialog.BackgroundWorker.DoWork += InstallService_DoWork;
                dialog.BackgroundWorker.RunWorkerCompleted += InstallService_RunWorkerCompleted;
                // Completion, including any error thrown in the worker, is reported by
                // InstallService_RunWorkerCompleted.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on the dialog's background worker, and the order of steps matters. The base service
        /// is stopped and installed if absent, every application service that has a manager is
        /// stopped, and the DLL watcher is stopped and installed if absent. Only after all that is
        /// the requested application's service installed, and its ErrorCode becomes the worker
        /// result.
        /// </summary>
        private void InstallService_DoWork(object sender, DoWorkEventArgs e)
        {
            ApplicationType serviceType = e.Argument.ToType<ApplicationType>();
            // A missing manager is created here, so an install works even for an application that
            // SetMultipleServiceMode did not register.
            if (this.dictServiceManagers.ContainsKey(serviceType) == false)
            {
                this.dictServiceManagers.Add(
                    serviceType, 
                    new NORDEVEXServiceManager(NORDEVEXServiceType.DotNetApplicationService, serviceType));
            }
                
            if (this.dictServiceManagers[serviceType].IsInstalled)
            {
                // An already installed service is returned as a failed ErrorCode, so the completed
                // handler shows it as an error instead of a success.
                e.Result = new ErrorCode(false, "Service is already installed.");
                return;
            }

            // stop the base service and install it if needed
            NORDEVEXServiceManager baseServiceManager = new NORDEVEXServiceManager(NORDEVEXServiceType.DotNetApplicationService, ApplicationType.None);
            baseServiceManager.SetStatus(StatusChangeType.Stop);
            
            if (baseServiceManager.IsInstalled == false)
            {
                baseServiceManager.Install(false);    
            }
            
            // Only applications with a manager in the dictionary are stopped; supported
            // applications without one are skipped.
            foreach (ApplicationType serviceTypeLoop in DotNetApplicationSettingsManager.GetSupportedApplications())
            {
                // stop all the app services
                if (this.dictServiceManagers.ContainsKey(serviceTypeLoop))
                {
                    this.dictServiceManagers[serviceTypeLoop].SetStatus(StatusChangeType.Stop);
                }
            }
            
            //stop the dll watcher service
            this.dllWatcherServiceManager.SetStatus(StatusChangeType.Stop);
            if (this.dllWatcherServiceManager.IsInstalled == false)
            {
                this.dllWatcherServiceManager.Install(false);
            }
            // The same install call with false is used for the base and watcher services above;
            // its ErrorCode is what the completed handler inspects.
            e.Result = this.dictServiceManagers[serviceType].Install(false);
        }

        private void InstallService_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown inside DoWork reaches this handler as e.Error and is shown by
            // its message; the result is not read in that case.
            if (e.Error != null) { BMessageBox.ShowError("Error installing service: " + e.Error.Message); return; }
            // Otherwise the ErrorCode result decides between the success notice and an error built
            // from all of its messages.
            ErrorCode result = e.Result.ToType<ErrorCode>();
            if (result.Success) { BMessageBox.ShowInformation("Service installed successfully."); }
            else { BMessageBox.ShowError("Error installing service: " + result.GetCombinedErrorString()); }
        }

        /// <summary>
        /// Uses the same row lookup and range checks as install, and the application type again
        /// travels to the worker as the dialog argument.
        /// </summary>
        private void columnUninstallService_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.Grid.Rows.Count) { return; }
            DataRow dataRow = (DotNetApplicationSettings.ApplicationSettingsRow)(this.Grid.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

            if (dataRow == null) { return; }

            ApplicationType serviceType = dataRow["ApplicationId"].ToType<ApplicationType>();

            using (
                ProgressDialog dialog = new ProgressDialog(
                    "Uninstalling service, please wait...", 
                    "Uninstalling Service", 
                    serviceType))
            {
                dialog.BackgroundWorker.DoWork += UninstallService_DoWork;
                dialog.BackgroundWorker.RunWorkerCompleted += UninstallService_RunWorkerCompleted;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// If the service is not installed, this worker returns without setting a result, so the
        /// completed handler finds a null result and shows nothing.
        /// </summary>
        private void UninstallService_DoWork(object sender, DoWorkEventArgs e)
        {
            ApplicationType serviceType = e.Argument.ToType<ApplicationType>();

            if (this.dictServiceManagers.ContainsKey(serviceType) == false)
            {
                this.dictServiceManagers.Add(
                    serviceType,
                    new NORDEVEXServiceManager(NORDEVEXServiceType.DotNetApplicationService, serviceType));
            }

            if (this.dictServiceManagers[serviceType].IsInstalled == false)
            {
                return;
            }

            // The uninstall call's ErrorCode is the only result this worker ever sets.
            e.Result = this.dictServiceManagers[serviceType].Uninstall();
        }

        private void UninstallService_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null) { BMessageBox.ShowError("Error uninstalling service: " + e.Error.Message); return; }
            ErrorCode result = e.Result.ToType<ErrorCode>();
            // A null result means the service was not installed and nothing was removed, which is
            // not treated as an error.
            if (result == null) { return; }

            if (result.Success) { BMessageBox.ShowInformation("Service uninstalled successfully."); }
            else { BMessageBox.ShowError("Error uninstalling service: " + result.Message); }
        }

        /// <summary>
        /// Starts or stops the service for the application in the given grid row. Settings are
        /// saved to the unit settings file first, even when a later check ends the attempt. The
        /// change itself runs in a cancellable marquee progress dialog, and the grid is repainted
        /// afterwards.
        /// </summary>
        private void AttemptServiceStatusChange(int rowIndex, StatusChangeType statusChangeType)
        {
            // save the settings before the attempt

            this.SettingsManager.Save(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);

            // verify that there's a dll path

            if (this.SettingsManager.DataSet.RemoteSite.Count > 0 &&
                this.SettingsManager.DataSet.RemoteSite[0].DllLocation.SafeTrim().IsNullOrEmpty())
            {
                BMessageBox.ShowError("Dll path is not set!");
                return;
            }

            if (rowIndex < 0 || rowIndex >= this.Grid.Rows.Count) { return; }
            DataRow dataRow = (DotNetApplicationSettings.ApplicationSettingsRow)(this.Grid.Rows[rowIndex].DataBoundItem as DataRowView).Row;

            if (dataRow == null) { return; }

            ApplicationType serviceType = dataRow["ApplicationId"].ToType<ApplicationType>();
            // The attempt silently does nothing when no manager exists for the application, its
            // service is not installed, or the row's Disabled flag is true.
            if (!dictServiceManagers.ContainsKey(serviceType)
                || !dictServiceManagers[serviceType].IsInstalled
                || dataRow["Disabled"].ToType<bool>())
            {
                return;
            }

            // Any change other than Stop is worded as "start", e.g. a Stop request reads
            // "Attempting to stop '...' service".
            string actionName = "start";
            if (statusChangeType == StatusChangeType.Stop)
            {
                actionName = "stop";
            }

            // The object array is unpacked by position in BackgroundWorker_DoWork, index 0 as the
            // change type and index 1 as the application, so its order must match that method.
            using (
                ProgressDialog dialog = new ProgressDialog(
                    String.Format(
                        "Attempting to {0} '{1}' service, this may take several minutes.",
                        actionName,
                        ApplicationTypeStrings.GetString(serviceType)),
                    this.dictServiceManagers[serviceType].ServiceName,
                    new object[] { statusChangeType, serviceType }))
            {
                // The cancel button is relabelled Close, asks for no confirmation, and is handled
                // by progressDialog_CancelEvent; the marquee style shows activity without a
                // percentage.
                dialog.CancelEvent += progressDialog_CancelEvent;
                dialog.DisplayCancelButton = true;
                dialog.ConfirmCancelRequest = false;
                dialog.CancelButtonText = "&Close";
                dialog.Style = ProgressBarStyle.Marquee;
                dialog.BackgroundWorker.DoWork += BackgroundWorker_DoWork;
                dialog.ShowDialog();

                // handle result
                ErrorCode result = dialog.ProgressWorkerResult as ErrorCode;
                // A result that is missing or not an ErrorCode is ignored; only a failed ErrorCode
                // is shown to the user.
                if (result != null && !result.Success)
                {
                    MiscTools.DisplayError(result, false, false);
                }

                // Repainting makes the grid raise CellValueNeeded and CellFormatting again, so the
                // status text and its colour reflect the service's new state.
                this.Grid.Refresh();
            }
        }

        /// <summary>
        /// Runs on the dialog's background worker. It asks the application's manager to change
        /// state with a timeout of two minutes, built as TimeSpan(0, 2, 0), i.e. 0 h 2 min 0 s, and
        /// returns whatever SetStatus gives as the dialog's worker result.
        /// </summary>
        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Object[] objArray = e.Argument as Object[];
            StatusChangeType statusChangeType = objArray[0].ToType<StatusChangeType>();
            ApplicationType applicationType = objArray[1].ToType<ApplicationType>();

            e.Result = this.dictServiceManagers[applicationType].SetStatus(statusChangeType, new TimeSpan(0, 2, 0));
        }

        /// <summary>
        /// Handles the Close button by setting the dialog's field named progressComplete to true
        /// through reflection, searching both public and non-public instance fields. If the sender
        /// is not a ProgressDialog or no such field is found, nothing is changed.
        /// </summary>
        void progressDialog_CancelEvent(object sender, EventArgs e)
        {
            ProgressDialog dialog = sender as ProgressDialog;
            if (dialog == null) { return; }

            FieldInfo field = dialog.GetType().GetField("progressComplete", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (field == null) { return; }

            field.SetValue(dialog, true);
        }

        /// <summary>
        /// Supplies cell values in virtual mode from the service manager of the row's application.
        /// The column asked for is not checked, so every cell routed through this handler gets its
        /// row's service status text.
        /// </summary>
        private void gridApplications_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.Grid.Rows.Count) { return; }

            DataRow dataRow = (DotNetApplicationSettings.ApplicationSettingsRow)(this.Grid.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

            if (dataRow == null) { return; }

            ApplicationType serviceType = dataRow["ApplicationId"].ToType<ApplicationType>();
            if (!dictServiceManagers.ContainsKey(serviceType))
            {
                // An application with no manager in the dictionary shows the text "<Error>"
                // instead of a status.
                e.Value = "<Error>";
                return;
            }

            NORDEVEXServiceManager serviceManager = dictServiceManagers[serviceType];
            e.Value = serviceManager.ServiceStatusText;
        }

        /// <summary>
        /// Colours only the cells of the status column. The text is green when the service is
        /// installed and running, and red for any other state, including not installed.
        /// </summary>
        private void gridApplications_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells and out-of-range columns are skipped before the column's name is read.
            if (e.ColumnIndex < 0 || e.ColumnIndex >= this.Grid.Columns.Count) { return; }
            if (e.RowIndex < 0) { return; }

            if (this.Grid.Columns[e.ColumnIndex].Name != "columnStatus") { return; }
            DataRow dataRow = (DotNetApplicationSettings.ApplicationSettingsRow)(this.Grid.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

            if (dataRow == null) { return; }

            ApplicationType serviceType = dataRow["ApplicationId"].ToType<ApplicationType>();
            if (!dictServiceManagers.ContainsKey(serviceType)) { return; }

            NORDEVEXServiceManager serviceManager = dictServiceManagers[serviceType];

            // set color indicator
            Color fontColor = Color.Green;
            if (serviceManager.IsInstalled == false || serviceManager.ServiceStatus != ServiceControllerStatus.Running)
            {
                fontColor = Color.Red;
            }
            DataGridHelpers.SetCustomFontColor(e.CellStyle, fontColor);
        }

        /// <summary>
        /// Blanks Disabled cells that are read-only. Grid_CellFormatting makes such a cell
        /// read-only when its row lacks an application or administration server or database. Those
        /// rows therefore show an empty bordered cell instead of a checkbox.
        /// </summary>
        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= Grid.Columns.Count)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }
            if (Grid.Columns[e.ColumnIndex] != disabled)
            {
                return;
            }
            if (Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == false)
            {
                return;
            }

            // The brushes and pen are disposed when painting ends. Filling with the cell's own
            // back colour hides the checkbox, and the bottom and right lines are drawn back so the
            // grid lines stay continuous.
            using (Brush gridBrush = new SolidBrush(this.Grid.GridColor))
            {
                using (Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                {
                    using (Pen gridLinePen = new Pen(gridBrush))
                    {
                        // Erase the cell.
                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                        // Draw the bottom border line of the cell.
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);

                        // Draw the right border line of the cell.
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

                        // Mark the event as handled, so the control will not paint the
                        // cell's content.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the application editor for a double-clicked row. Hits on headers give negative
        /// indexes and are ignored.
        /// </summary>
        private void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hti = Grid.HitTest(e.X, e.Y);

            if (hti.RowIndex < 0)
            {
                return;
            }

            if (hti.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewColumn column = Grid.Columns[hti.ColumnIndex];
            if (column == null) return;

            // Skipping the Disabled column keeps a double-click on its checkbox from also opening
            // the editor.
            if (column == disabled) return;

            EditRow(hti.RowIndex);
        }

        /// <summary>
        /// Turns bound values into display text for the designer columns by index, as laid out in
        /// InitializeComponent. Column 0 is the application, 1 the application database summary, 2
        /// the administration database summary and 4 the Disabled checkbox; the Edit column and any
        /// service columns pass through unchanged.
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            DotNetApplicationSettings.ApplicationSettingsRow row;
            try
            {
                // Reading the bound row can throw when the grid has no rows; the catch then
                // returns and leaves the cell value as it was.
                row = (DotNetApplicationSettings.ApplicationSettingsRow)(Grid.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;
            }
            catch (IndexOutOfRangeException)
            {
                //You sometimes get an exception when there are no rows
                return;
            }

            string connectionType = string.Empty, database = string.Empty, server = string.Empty;
            if (e.ColumnIndex == 0)
            {
                // The raw value of column 0 is an ApplicationType and is replaced by its display
                // name.
                e.Value = ApplicationTypeStrings.GetString((ApplicationType)e.Value);
                return;
            }

            if (e.ColumnIndex == 1)
            {
                // A SQL login shows as "SQL\" followed by the user name; an empty user name means
                // Windows authentication.
                connectionType = "SQL\\" + row.UserName;

                if (row.UserName.IsNullOrEmpty())
                {
                    connectionType = "Windows";
                }

                database = row.DatabaseName;
                server = row.DatabaseServer;
            }
            else if (e.ColumnIndex == 2)
            {
                connectionType = "SQL\\" + row.AdminUserName;

                if (row.AdminUserName.IsNullOrEmpty())
                {
                    connectionType = "Windows";
                }

                database = row.AdminDatabaseName;
                server = row.AdminDatabaseServer;
            }
            else if (e.ColumnIndex == 4)
            {
                // The Disabled cell becomes read-only unless both the application server and
                // database and the administration server and database are filled. For example, a
                // row with an application database but no admin server gets a read-only cell that
                // the painting handler blanks.
                bool readOnly = false;
                if (string.IsNullOrEmpty(row.DatabaseServer)
                    || string.IsNullOrEmpty(row.DatabaseName))
                {
                    readOnly = true;
                }
                if (string.IsNullOrEmpty(row.AdminDatabaseServer)
                    || string.IsNullOrEmpty(row.AdminDatabaseName))
                {
                    readOnly = true;
                }

                Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = readOnly;
            }

            if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
            {
                // With a missing server or database the summary cell is left empty.
                if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database))
                {
                    e.Value = string.Empty;
                    return;
                }

                e.Value = string.Format("SVR: {0}, DB: {1}, AUTH: {2}", server, database, connectionType);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Shows the last-unit notice as a balloon on the Next button when that button exists and
        /// is visible, otherwise as a message box. The balloon instance is shared, and while it is
        /// already showing it is neither reformatted nor shown again.
        /// </summary>
        public virtual void SignalLastRecordReached()
        {
            string message = LastRecordReachedMessage();
            const string Title = "Notice";
            if ((this.tsbNext != null) && (this.tsbNext.Visible))
            {
                BalloonTip bt = BalloonTip.GetBallonTip();

                if (!bt.IsShowing)
                {
                    bt.BalloonShowDuration = 1500;

                    bt.Format(
                        this.tsbNext,
                        BalloonTipType.MessageBalloon,
                        Title,
                        message,
                        BalloonAlignment.TopLeft,
                        BalloonTipIcon.Warning);

                    bt.Show();
                }
            }
            else
            {
                BMessageBox.Show(message, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same as SignalLastRecordReached, but anchored to the Previous button and using the
        /// first-record text.
        /// </summary>
        public virtual void SignalFirstRecordReached()
        {
            string message = FirstRecordReachedMessage();
            const string Title = "Notice";
            if ((this.tsbPrevious != null) && (this.tsbPrevious.Visible))
            {
                BalloonTip bt = BalloonTip.GetBallonTip();
                if (!bt.IsShowing)
                {
                    bt.BalloonShowDuration = 1500;
                    bt.Format(
                        this.tsbPrevious,
                        BalloonTipType.MessageBalloon,
                        Title,
                        message,
                        BalloonAlignment.TopLeft,
                        BalloonTipIcon.Warning);

                    bt.Show();
                }
            }
            else
            {
                BMessageBox.Show(message, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Overridable text shown by SignalFirstRecordReached; LastRecordReachedMessage plays the
        /// same part for the last unit.
        /// </summary>
        public virtual string FirstRecordReachedMessage()
        {
            return "You have reached the first Unit.";
        }

        public virtual string LastRecordReachedMessage()
        {
            return "You have reached the last Unit.";
        }

        private bool HasValidData()
        {
            return true;
        }

        /// <summary>
        /// Moves to the previous unit. Settings are reloaded first, which keeps the current
        /// position. At position 0 the first-record notice is shown and nothing moves. Otherwise
        /// the position drops by one, the grid and labels are rebuilt, and the new unit's name and
        /// ID are checked against other units, with any conflict reported in a message.
        /// </summary>
        private void DoPrevious()
        {
            LoadSettings();
            if (!HasValidData()) return;

            int position = this.BindingSource.Position;
            if (position == 0)
            {
                SignalFirstRecordReached();
                return;
            }

            this.BindingSource.Position = position - 1;
            OnRecordLoaded();
            UpdatePositionLabels();
            // The label texts are passed, so when a value is empty its placeholder, such as "<Set
            // Unit ID>", is what gets compared.
            IsValidUnitNameAndNORDEVEXUnitID(bLinkLabelUnitID.Text, bLinkLabelUnitName.Text);
        }

        /// <summary>
        /// Called by the base class once bindings are set; it loads the grid for the initial unit
        /// and fills the position label.
        /// </summary>
        protected override void OnBindingsSet()
        {
            OnRecordLoaded();
            UpdatePositionLabels();
        }

        /// <summary>
        /// Brings the grid and header labels in line with the current unit, which must not be null.
        /// The grid binding source is created once. Each call reapplies the unit filter and the
        /// sort by application name, then rebinds the grid. An empty unit ID or name shows
        /// placeholder link text.
        /// </summary>
        private void OnRecordLoaded()
        {
            //Ensure all the child rows exist
            SettingsManager.TestChildrenRows(this.CurrentRow);

            if (gridBindingSource == null)
            {
                // The binding source uses the whole dataset with the ApplicationSettings table
                // name as its data member, so the filter applies to that table's rows.
                gridBindingSource = new BindingSource(DataSet, DataSet.ApplicationSettings.TableName);
            }

            UpdateGridFilter();
            gridBindingSource.Sort = DataSet.ApplicationSettings.ApplicationNameColumn.ColumnName;
            this.Grid.DataSource = gridBindingSource;

            if (CurrentRow.NORDEVEXUnitId.IsNullOrEmpty())
            {
                bLinkLabelUnitID.Text = "<Set Unit ID>";
            }
            else
            {
                bLinkLabelUnitID.Text = CurrentRow.NORDEVEXUnitId;
            }

            if (CurrentRow.UnitName.IsNullOrEmpty())
            {
                bLinkLabelUnitName.Text = "<Set Unit Name>";
            }
            else
            {
                bLinkLabelUnitName.Text = CurrentRow.UnitName;

            }
        }

        /// <summary>
        /// Reloads the unit settings file while staying on the same unit: the position is stored,
        /// the file is loaded, and the position is set back. The grid is then rebuilt as in
        /// OnRecordLoaded, except that the unit name label gets the name directly, so an empty name
        /// shows as empty text rather than the placeholder.
        /// </summary>
        private void LoadSettings()
        {
            this.BindingSourcePosition = this.BindingSource.Position;
            SettingsManager.Load(TELSAVEL_CONSTANTS.UNIT_SETTINGS_FILE);
            this.BindingSource.Position = this.BindingSourcePosition;

            //Ensure all the child rows exist
            SettingsManager.TestChildrenRows(this.CurrentRow);

            if (gridBindingSource == null)
            {
                gridBindingSource = new BindingSource(DataSet, DataSet.ApplicationSettings.TableName);
            }
            UpdateGridFilter();
            gridBindingSource.Sort = DataSet.ApplicationSettings.ApplicationNameColumn.ColumnName;
            this.Grid.DataSource = gridBindingSource;

            if (CurrentRow.NORDEVEXUnitId.IsNullOrEmpty())
            {
                bLinkLabelUnitID.Text = "<Set Unit ID>";
            }
            else
            {
                bLinkLabelUnitID.Text = CurrentRow.NORDEVEXUnitId;
            }

            bLinkLabelUnitName.Text = CurrentRow.UnitName;
        }

        /// <summary>
        /// Builds the grid filter. It keeps rows whose UnitId equals the current unit's id, and,
        /// when the unit's Hide Unused Applications flag is set and true, only those whose database
        /// name differs from an empty string. It does nothing before the grid binding source
        /// exists.
        /// </summary>
        private void UpdateGridFilter()
        {
            if (gridBindingSource == null)
            {
                return;
            }

            // The equality expression comes from the SQL Server provider's DelimitEqual, given the
            // UnitId column name and the current unit's id.
            string unitIdFilter = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL).DelimitEqual(
                DataSet.ApplicationSettings.UnitIdColumn.ColumnName,
                CurrentRow.UnitId);

            //If there is a unit row AND Hide Unused Applications is checked
            if ((CurrentRow != null)
                && (CurrentRow.IsHideUnusedApplicationsNull() == false) 
                && (CurrentRow.HideUnusedApplications))
            {
                unitIdFilter += " AND " + DataSet.ApplicationSettings.DatabaseNameColumn.ColumnName + " <> ''";
            }

            // Assigning Filter makes the binding source re-evaluate its rows, so the grid changes
            // as soon as the filter is set.
            gridBindingSource.Filter = unitIdFilter;
        }

        protected void UpdatePositionLabels()
        {
            // Position 0 of 3 rows shows "Unit 1 of 3"; an empty binding source has position -1
            // and shows "Unit 0 of 0".
            int current = this.BindingSource.Position + 1; //Need to add 1 b/c it's 0-based index
            int total = this.BindingSource.Count;
            labelNavigationPosition.Text = string.Format("Unit {0} of {1}", current, total);
        }

        /// <summary>
        /// Like DoPrevious, but forward. The end is detected against the Unit table's row count:
        /// with 3 units, position 2 is the last and brings up the last-record notice instead of
        /// moving.
        /// </summary>
        private void DoNext()
        {
            LoadSettings();
            if (!HasValidData()) return;

            int position = this.BindingSource.Position;
            if (position == this.PagableTable.Rows.Count - 1)
            {
                SignalLastRecordReached();
                return;
            }

            this.BindingSource.Position = position + 1;
            OnRecordLoaded();
            UpdatePositionLabels();
            IsValidUnitNameAndNORDEVEXUnitID(bLinkLabelUnitID.Text, bLinkLabelUnitName.Text);
        }

        /// <summary>
        /// Adds a unit after reloading settings. It refuses while the only unit is named "Default",
        /// then asks for a name, and asks for an ID only when the name is already taken. The new
        /// row becomes the current unit, the grid and labels are rebuilt, and the settings are
        /// saved.
        /// </summary>
        private void DoAdd()
        {
            LoadSettings();
            if (!HasValidData()) return;

            if (HasOneUnitNamedDefault())
            {
                BMessageBox.ShowError("You must change the existing unit's name to something other than \"Default\" before adding another unit");
                return;
            }
      
            string unit_name = string.Empty;
            using (GetValue dialog = new GetValue("Enter Unit Name to Add", typeof(string)))
            {
                // Cancelling either prompt adds nothing.
                if (dialog.ShowDialog() != DialogResult.OK) return;

                unit_name = dialog.Value.ToString();
            }

            // An empty name also stops the add before any row is created.
            if (unit_name.IsNullOrEmpty()) { return; }

            string nordevexUnitID = string.Empty;
            // Names are compared ignoring case. If any unit with the entered name lacks an ID, the
            // add is refused; otherwise the user must enter an ID for the new unit. A name not yet
            // used gets an empty ID.
            if(PagableTable.Count(u => u.UnitName.Equals(unit_name, StringComparison.InvariantCultureIgnoreCase))
                >= 1)
            {
                if(PagableTable.Count(u => u.UnitName.Equals(unit_name, StringComparison.InvariantCultureIgnoreCase)
                    && (u.IsNORDEVEXUnitIdNull() || u.NORDEVEXUnitId.IsNullOrEmpty())) >= 1)
                {
                    BMessageBox.ShowError("Cannot add unit '" + unit_name + "'.  Unit(s) with this name " +
                        "already exist, but do not have their BS&A Online Unit ID filled out.  Please fill out the BS&A " +
                        "Online Unit ID for the existing units named '" + unit_name + "' before adding a new unit with the same name.");
                    return;
                }

                using (GetValue dialog = new GetValue("Enter BS&A Online Unit ID for this new unit", typeof(string)))
                {
                    if (dialog.ShowDialog() != DialogResult.OK) return;

                    nordevexUnitID = dialog.Value.ToString();
                }
            }

            DataRow newRow = AddDataRow(unit_name, nordevexUnitID);

            if (newRow == null) return;

            // The new row's index in the Unit table becomes the binding position, so the new unit
            // is shown at once.
            this.BindingSource.Position = this.PagableTable.Rows.IndexOf(newRow);
            OnRecordLoaded();
            UpdatePositionLabels();
            SettingsManager.Save();

            // Hosted installations get an extra notice after the save.
            if (ServiceTools.IsBralanorHosted) { BMessageBox.Show("After setting up this new unit, you must run the \"Refresh Unit Settings in Service\" tool in the BRALANOR Site Tools menu.",
                "Important", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }

        /// <summary>
        /// Returns true only when the unit table has at most one row and the current unit's name is
        /// "Default", compared ignoring case. A single unit named "default" returns true; with two
        /// units the result is always false.
        /// </summary>
        private bool HasOneUnitNamedDefault()
        {
            // checks if there is only one unit in the system ands that unit's name is "Default"
            if (this.CurrentRow.Table.Rows.Count > 1) { return false; }
            if (this.CurrentRow.UnitName.Equals("Default", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates and appends a unit row with the given name and ID, commits it with EndEdit, and
        /// runs TestChildrenRows on it, the same call made for the current row on every load,
        /// before returning it.
        /// </summary>
        protected DotNetApplicationSettings.UnitRow AddDataRow(string unit_name, string nordevexUnitID)
        {
            DotNetApplicationSettings.UnitRow unitRow = this.PagableTable.NewUnitRow();
            unitRow.UnitName = unit_name;
            unitRow.NORDEVEXUnitId = nordevexUnitID;

            this.PagableTable.AddUnitRow(unitRow);
            unitRow.EndEdit();
            SettingsManager.TestChildrenRows(unitRow);
            return unitRow;
        }

        /// <summary>
        /// Deletes the current unit after a checkbox confirmation. The only remaining unit cannot
        /// be deleted; the error then appears as a balloon on the Delete Unit button. After
        /// deletion, an empty binding source ends the method without a save; otherwise the new
        /// current unit is loaded and the settings are saved.
        /// </summary>
        private void DoDelete()
        {
            if (this.BindingSource.Count == 1)
            {
                //Cannot delete last item
                const string Message = "You may not delete this unit, you must have at least one unit in the system.";
                const string Title = "Error";

                BalloonTip bt = BalloonTip.GetBallonTip();
                if (!bt.IsShowing)
                {
                    bt.BalloonShowDuration = 1500;
                    bt.Format(
                        toolStripButton1,
                        BalloonTipType.MessageBalloon,
                        Title,
                        Message,
                        BalloonAlignment.BottomLeft,
                        BalloonTipIcon.Error);
                    bt.Show();
                }
                return;
            }

            if (BMessageBox.ShowCheckBoxConfirmation("Are you sure you want to delete this Unit?", "Delete Unit",
                "Yes, I wish to delete this Unit.") == DialogResult.No)
            {
                return;
            }
                
            // The current item is cast to the typed unit row and handed to the settings manager
            // for removal.
            SettingsManager.DeleteUnit((DotNetApplicationSettings.UnitRow)(BindingSource.Current as DataRowView).Row);
            OnDataRowDeleted();

            if (this.BindingSource.Count == 0) return;

            OnRecordLoaded();
            UpdatePositionLabels();
            SettingsManager.Save();
        }

        /// <summary>
        /// Occurs after deleting the current <see cref="DataRow"/>.
        /// </summary>
        private void OnDataRowDeleted()
        {
        }

        /// <summary>
        /// Keyboard shortcuts: Page Down (Keys.Next) moves to the next unit, Page Up (Keys.Prior)
        /// to the previous one, Delete removes the unit and Insert adds one. Insert is the only one
        /// of these that leaves the key unhandled.
        /// </summary>
        public virtual void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next)
            {
                this.DoNext();
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.Prior)
            {
                this.DoPrevious();
                e.Handled = true;
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                bool bOkToDelete = true;

                // Delete is skipped while the focused control reports EditMode true, so pressing
                // Delete while editing a value does not remove the unit. The property is found by
                // reflection, so any control with a boolean EditMode counts, and controls without
                // one allow the delete.
                Control activeControl = ControlManager.GetFocusedControl();

                // Check if the control is in edit mode
                PropertyInfo pi = activeControl.GetType().GetProperty("EditMode");
                if (pi != null)
                {
                    object val = pi.GetValue(activeControl, null);

                    if (val.GetType() == typeof(bool))
                    {
                        bool bEditMode = (bool)val;
                        if (bEditMode) bOkToDelete = false;
                    }
                }

                if (bOkToDelete)
                {
                    this.DoDelete();
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Insert)
            {
                this.DoAdd();
            }
        }

        /// <summary>
        /// After the base commit, a change to the Hide Unused Applications checkbox is saved and
        /// the grid filter is rebuilt, so rows hide or reappear at once.
        /// </summary>
        protected override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);

            if (control.Equals(this.ckHideUnusedApplications))
            {
                SettingsManager.Save();
                UpdateGridFilter();
            }
        }

        /// <summary>
        /// Marks every grid column read-only except the last two and the status column. With only
        /// the five designer columns, that is columns 0 to 2. Column 3, the Edit button, is then
        /// made editable and its click opens the editor, and the checkbox is bound to the unit's
        /// HideUnusedApplications column.
        /// </summary>
        protected override void OnSetupBindings()
        {
            for (int i = 0; i < this.Grid.Columns.Count - 2; i++)
            {
                if (this.Grid.Columns[i].Name == "columnStatus") { continue; }
                this.Grid.Columns[i].ReadOnly = true;
            }


            this.Grid.Columns[3].ReadOnly = false;
            (this.Grid.Columns[3] as DataGridViewBButtonColumn).MouseClick += UnitSetupControl_MouseClick;

            AddDbLink(this.ckHideUnusedApplications, this.DataSet.Unit.HideUnusedApplicationsColumn);

            UpdatePositionLabels();
        }

        /// <summary>
        /// Checks a proposed unit ID and name against the Unit table. It fails when another unit
        /// has the same name and the same non-null ID, both compared ignoring case. It also fails
        /// when the name appears more than once and at least one unit with that name has no ID.
        /// Each failure shows its own message and returns false.
        /// </summary>
        private bool IsValidUnitNameAndNORDEVEXUnitID(string newNordevexUnitID, string newUnitName)
        {
            // The current unit is excluded from the count, so any match is another unit.
            if(PagableTable.Count(u => u != CurrentRow && u.UnitName.Equals(newUnitName, StringComparison.InvariantCultureIgnoreCase)
                && !u.IsNORDEVEXUnitIdNull() && u.NORDEVEXUnitId.Equals(newNordevexUnitID, StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                //A unit with this BS&A Online Unit ID AND Unit name already exists
                BMessageBox.Show("A unit with this Unit Name and BS&A Online Unit ID already exists.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // This test counts the current unit too. For example, two units both named "North",
            // one of them without an ID, fail here even though their IDs differ.
            if(PagableTable.Count(u => u.UnitName.Equals(newUnitName, StringComparison.InvariantCultureIgnoreCase)) > 1
                && PagableTable.Count(u => u.UnitName.Equals(newUnitName, StringComparison.InvariantCultureIgnoreCase) 
                && (u.IsNORDEVEXUnitIdNull() || u.NORDEVEXUnitId.IsNullOrEmpty())) > 0)
            {
                //Multiple units with the same unit name, at least one without a BS&A Online Unit ID
                BMessageBox.Show("A unit with this Unit Name already exists, and the BS&A Online Unit ID is not filled out " +
                    "for this or the other unit.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A click on the Edit button column opens the same editor as a double-click on the row.
        /// </summary>
        private void UnitSetupControl_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            // simulate a double click
            EditRow(e.RowIndex);
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditRow(e.RowIndex);
        }

        /// <summary>
        /// Reloads settings, then opens the application settings editor on the row's bound
        /// application settings row; the settings are saved only when the editor closes with OK.
        /// </summary>
        private void EditRow(int rowIndex)
        {
            LoadSettings();
            // Negative indexes from header clicks are ignored.
            if (rowIndex < 0 || rowIndex > this.Grid.Rows.Count) { return; }

            DotNetApplicationSettings.ApplicationSettingsRow applicationSettingsRow =
                (DotNetApplicationSettings.ApplicationSettingsRow)(this.Grid.Rows[rowIndex].DataBoundItem as DataRowView).Row;

            using (Forms.EditApplicationSettingsForm form = new Forms.EditApplicationSettingsForm(applicationSettingsRow))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SettingsManager.Save();
                }
            }
        }

        #endregion

        #region Event Handlers

        private void tsbPrevious_Click(object sender, EventArgs e)
        {
            DoPrevious();
        }

        private void tsbNext_Click(object sender, EventArgs e)
        {
            DoNext();
        }

        private void tsbList_Click(object sender, EventArgs e)
        {
            DoList();
        }

        /// <summary>
        /// Shows the unit list and moves to the chosen unit. The list is a copy of the Unit table's
        /// default view holding only the name and ID columns, renamed for display. The form's clear
        /// button is looked up by name and hidden when present.
        /// </summary>
        private void DoList()
        {
            LoadSettings();
            DataTable listDataTable = (this.PagableTable.DefaultView).ToTable(false, new string[] { "UnitName", "NORDEVEXUnitID" });
            listDataTable.Columns[0].ColumnName = "Unit Name";
            listDataTable.Columns[1].ColumnName = "BS&A Online Unit ID";
            DataRow selectedRow = null;
            using(Forms.UnitListing form = new Forms.UnitListing(listDataTable))
            {
                form.Text = "Unit Listing";
                // hide the clear button
                Control[] clearButtonArray = form.Controls.Find("btnClear", true);
                if (clearButtonArray.Length > 0)
                {
                    clearButtonArray[0].Visible = false;
                }

                // two different ways to get the selected row
                // 1) if the user opened the UnitListing and clicked ok
                if (form.ShowDialog() != DialogResult.OK) return;

                // The selection comes from the form's SelectedDataRow. When that is null, it comes
                // instead from the result grid, again found by name.
                selectedRow = form.SelectedDataRow;

                // 2) if the user double clicked the row
                if (selectedRow == null)
                {
                    Control[] resultGridArray = form.Controls.Find("gridSearchResults", true);
                    if (resultGridArray.Length > 0)
                    {
                        BDataGridViewReadOnly resultGrid = resultGridArray[0] as BDataGridViewReadOnly;
                        if (resultGrid != null)
                        {
                            selectedRow = resultGrid.SelectedDataRow;
                        }
                    }
                }
            }

            if (selectedRow == null) return;

            // ToTable keeps the default view's row order, so the row's index in the copy is used
            // as the binding position; a row not in the copy gives -1 and nothing moves.
            int index = listDataTable.Rows.IndexOf(selectedRow);
            if (index < 0) return;

            this.BindingSource.Position = index;
            OnRecordLoaded();
            UpdatePositionLabels();
            IsValidUnitNameAndNORDEVEXUnitID(bLinkLabelUnitID.Text, bLinkLabelUnitName.Text);
        }

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            DoAdd();
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            DoDelete();
        }

        /// <summary>
        /// Reloads settings and prefills the current name. On OK with a passing uniqueness check,
        /// it stores and saves the new name; an empty name shows the placeholder link text.
        /// </summary>
        private void bLinkLabelUnitName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadSettings();
            using (GetValue dialog = new GetValue("Enter BS&A Online Unit Name", typeof(string)))
            {
                dialog.Value = CurrentRow.UnitName;
                if (dialog.ShowDialog() == DialogResult.OK 
                    && IsValidUnitNameAndNORDEVEXUnitID(bLinkLabelUnitID.Text, dialog.Value.ToString()))
                {
                    CurrentRow.UnitName = dialog.Value.ToString();
                    SettingsManager.Save();

                    if (dialog.Value.ToString().IsNullOrEmpty())
                    {
                        bLinkLabelUnitName.Text = "<Set Unit Name>";
                    }
                    else
                    {
                        bLinkLabelUnitName.Text = dialog.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow for the unit ID, but the dialog takes an integer. The stored ID is read with
        /// TryParse, so a non-numeric ID such as "12A" starts the dialog at 0. The accepted number
        /// is stored as its string.
        /// </summary>
        private void bLinkLabelUnitID_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadSettings();
            using (GetValue dialog = new GetValue("Enter BS&A Online Unit ID", typeof(int)))
            {
                int currentValue = 0;
                int.TryParse(CurrentRow.NORDEVEXUnitId, out currentValue);
                
                dialog.Value = currentValue;
                if (dialog.ShowDialog() == DialogResult.OK 
                    && IsValidUnitNameAndNORDEVEXUnitID(dialog.Value.ToString(), bLinkLabelUnitName.Text))
                {
                    CurrentRow.NORDEVEXUnitId = dialog.Value.ToString();
                    SettingsManager.Save();

                    if (dialog.Value.ToString().IsNullOrEmpty())
                    {
                        bLinkLabelUnitID.Text = "<Set Unit ID>";
                    }
                    else
                    {
                        bLinkLabelUnitID.Text = dialog.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads settings and opens the admin database form for the current unit with the
        /// settings manager; nothing is saved here afterwards. The Quick Set Admin Databases link
        /// does the same.
        /// </summary>
        private void updateAdministrationDatabasesForAllApplicationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadSettings();
            using (Forms.EditAdminDatabaseForm form = new Forms.EditAdminDatabaseForm(this.SettingsManager, this.CurrentRow))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Reloads settings and opens the quick-set application database form, as the Quick Set
        /// Application Databases link also does.
        /// </summary>
        private void tsiUpdateApplicationDatabases_Click(object sender, EventArgs e)
        {
            LoadSettings();
            using (Forms.QuickSetDatabasesForm form = new Forms.QuickSetDatabasesForm(this.SettingsManager, this.CurrentRow))
            {
                form.ShowDialog();
            }
        }

        private void llquickSetApplications_MouseClick(object sender, MouseEventArgs e)
        {
            LoadSettings();
            using (Forms.QuickSetDatabasesForm form = new Forms.QuickSetDatabasesForm(this.SettingsManager, this.CurrentRow))
            {
                form.ShowDialog();
            }
        }

        private void llQuickSetAdminDBs_MouseClick(object sender, MouseEventArgs e)
        {
            LoadSettings();
            using (Forms.EditAdminDatabaseForm form = new Forms.EditAdminDatabaseForm(this.SettingsManager, this.CurrentRow))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Settings are saved after the advanced settings form closes, whichever button closed it.
        /// </summary>
        private void btnAdvancedSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadSettings();

            using (Forms.AdvancedSettingsForm form = new Forms.AdvancedSettingsForm(this.CurrentRow))
            {
                form.ShowDialog();
                SettingsManager.Save();
            }
        }

        /// <summary>
        /// Builds a fixed-width report of each used application's command handler file and database
        /// schema versions for the current unit. It stops with a message when there is no current
        /// unit, when the DLL folder is missing, or when site information cannot be loaded.
        /// </summary>
        private void llViewDLLInfo_MouseClick(object sender, MouseEventArgs e)
        {
            LoadSettings();

            if (CurrentRow == null)
            {
                BMessageBox.Show("No current unit row is selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string ApplicationDLLsPath = Path.GetDirectoryName(Application.ExecutablePath);
            // When run from an Telsavel.Admin folder, the DLLs are looked for in the matching
            // Telsavel.Server folder.
            if (ApplicationDLLsPath.EndsWith("Telsavel.Admin", StringComparison.InvariantCultureIgnoreCase))
                ApplicationDLLsPath = ApplicationDLLsPath.Replace("Telsavel.Admin", "Telsavel.Server");
            // The application DLLs subfolder must exist under the resolved directory, or the
            // report stops with an error.
            if (!Directory.Exists(Path.Combine(ApplicationDLLsPath, TELSAVEL_CONSTANTS.TELSAVEL_APPLICATION_DLLS_DIR)))
            {
                BMessageBox.Show("Could not find ApplicationDLLs subfolder in path '" + 
                    ApplicationDLLsPath + "'.", 
                    "Error Checking DLL/DB Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Columns are left-aligned and padded to 4, 40, 27 and 14 characters, and
            // "-".PadLeft(40, '-') yields the 40 dashes of the separator row.
            string rowFormat = "{0, -4} {1, -40} {2, -27} {3, -14}\n";
            string message = string.Empty;

            // load the site information from the current settings
            SiteInformation siteInfo = new SiteInformation();
            // Site information loaded from the current dataset decides which applications are used
            // for this unit and is handed to each plugin manager.
            ErrorCode unitloadresult = siteInfo.Load(this.DataSet);
            if (!unitloadresult.Success)
            {
                BMessageBox.Show(unitloadresult.GetCombinedErrorString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            message += string.Format(rowFormat, "App", "DLL Name", "DLL Version", "DB Ver Exp/Act");
            message += string.Format(rowFormat, "----", "-".PadLeft(40, '-'), "-".PadLeft(27, '-'), "-".PadLeft(14, '-'));

            foreach (DotNetApplicationSettings.ApplicationSettingsRow appSetRow in CurrentRow.GetApplicationSettingsRows())
            {
                ApplicationType appType = appSetRow.ApplicationId.ToType<ApplicationType>();

                // if this app/unit pair isn't used, skip
                if (!siteInfo.IsApplicationUsedForUnit(CurrentRow.UnitName, appType)) continue;

                // get the assembly that represents the command handler for this application
                BAssemblyInfo info = DotNetApplicationSettingsManager.GetIsCommandHandlerTypeInformation(appType);

                // get info from the plugin manager for this app
                // this knows how to find the path and component names of various application plugins/handlers
                ApplicationPluginManager manager = new ApplicationPluginManager(appType, info.AssemblyName, info.IsCommandHandlerType, siteInfo);

                // will initialize the application plugin and all its components
                if (!manager.Initialize(false).Success)
                {
                    // A plugin manager that fails to initialize gets a row with the application's
                    // abbreviation and a note, and the loop moves to the next application.
                    message += string.Format(rowFormat,
                        ApplicationTypeStrings.GetAbbreviationString(appType),
                        "Could Not Initialize Plugin Manager For Application",
                        string.Empty,
                        string.Empty);
                    continue;
                }

                string versionName = manager.GetCommandHandlerAssemblyVersionName();
                string dllFileName = manager.GetCommandHandlerDLLFileName();

                // A blank or missing handler file gets a "<File Not Found>" row instead of version
                // details.
                if (dllFileName.IsNullOrEmpty() || !File.Exists(dllFileName))
                {
                    message += string.Format(rowFormat,
                        ApplicationTypeStrings.GetAbbreviationString(appType),
                        info.AssemblyName,
                        "<File Not Found>",
                        string.Empty);
                    continue;
                }

                // get the dll modified date 
                string dllModifiedDate = File.GetLastWriteTime(dllFileName).ToString("MM/dd/yyyy") + 
                    " (" + versionName + ")";

                // get the versions from the db
                string dllDBVersion = "<N/A>";

                // The schema version query runs through the plugin manager for this unit. A failed
                // response, an empty result set or any exception becomes text in the last column
                // instead of ending the report.
                try
                {
                    TelsavelResponse response = manager.Execute(CurrentRow.UnitName, GetSqlVersionCommand, 
                        String.Empty, null, null, null);

                    if (!response.ErrorCode.Success)
                    {
                        dllDBVersion = "Can't Get DB Ver";
                    }
                    else
                    {
                        DataSet telsavelResponseDataSet;
                        // The response bytes are turned into a DataSet; the first row of its first
                        // table supplies expectedVersion and actualVersion, shown as "expected /
                        // actual".
                        BaseWebTools.GetDataSetFromByteArray(response.Result, out telsavelResponseDataSet);

                        if (telsavelResponseDataSet.Tables.Count == 0 || telsavelResponseDataSet.Tables[0].Rows.Count == 0)
                        {
                            dllDBVersion = "Can't Get DB Ver";
                        }
                        else
                        {
                            string expVer = telsavelResponseDataSet.Tables[0].Rows[0]["expectedVersion"].ToType<string>();
                            string actVer = telsavelResponseDataSet.Tables[0].Rows[0]["actualVersion"].ToType<string>();
                            dllDBVersion = expVer + " / " + actVer;
                        }
                    }
                }
                catch (Exception ex)
                {
                    dllDBVersion = "Can't Get DB Ver:" + ex.Message;
                }

                message += string.Format(rowFormat, 
                    ApplicationTypeStrings.GetAbbreviationString(appType),
                    info.AssemblyName, 
                    dllModifiedDate,
                    dllDBVersion);
            }            

            // The report is shown as the details text of a message form sized 800 by 550 and
            // titled with the unit name.
            using (BMessageBoxFormWithDetails form = new BMessageBoxFormWithDetails(message))
            {
                form.Message = "DLL/DB Info For Unit " + CurrentRow.UnitName;
                form.Text = "DLL/DB Info For Unit " + CurrentRow.UnitName;
                form.MessageBoxButtons = MessageBoxButtons.OK;
                form.MessageBoxIcon = MessageBoxIcon.None;
                form.Size = new System.Drawing.Size(800, 550);
                form.ShowDialog();
            }
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private BToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripButton tsbPrevious;
        protected System.Windows.Forms.ToolStripButton tsbNext;
        protected System.Windows.Forms.ToolStripSeparator tsSeparatorNavigation;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        /// <summary>
        /// Holds the design-time text only until UpdatePositionLabels replaces it.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel labelNavigationPosition;
        private BLabel label1;
        private BDataGridViewEdit gridApplications;
        private BWinGroupBox groupBox1;
        private BPanel panel1;
        private BPanel panel2;
        /// <summary>
        /// The Delete Unit button; DoDelete also anchors its balloon here.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton tsbTools;
        private System.Windows.Forms.ToolStripMenuItem updateAdministrationDatabasesForAllApplicationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiUpdateApplicationDatabases;
        private BLinkLabel llquickSetApplications;
        private BLinkLabel llQuickSetAdminDBs;
        private BLinkLabel btnAdvancedSettings;
        private BPanel bPanel1;
        /// <summary>
        /// Bound to the unit's HideUnusedApplications column in OnSetupBindings; committing it
        /// refilters the grid.
        /// </summary>
        private BCheckBox ckHideUnusedApplications;
        private System.Windows.Forms.ToolStripButton tsbList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private BLinkLabel llViewDLLInfo;
        private BLabel bLabel1;
        private BLinkLabel bLinkLabelUnitID;
        private BLinkLabel bLinkLabelUnitName;
        private DataGridViewBTextBoxColumn ApplicationId;
        private DataGridViewBTextBoxColumn DatabaseServer;
        private DataGridViewBTextBoxColumn AdminDatabaseServer;
        private DataGridViewBButtonColumn editApplication;
        /// <summary>
        /// Compared by reference in the painting and double-click handlers, and hidden by the
        /// constructor unless under a debugger or hosted.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn disabled;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here before the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control, sets its properties, and wires the toolbar
        /// buttons and the unit name, unit ID and advanced settings links. The grid's five columns
        /// are added in the order application, application database, administration database, Edit
        /// and Disabled, and code elsewhere refers to them by these indexes. The Tools drop-down,
        /// its two menu items and the View DLL/DB Info link start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new BToolStrip();
            this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tsSeparatorNavigation = new System.Windows.Forms.ToolStripSeparator();
            this.tsbList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.labelNavigationPosition = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTools = new System.Windows.Forms.ToolStripDropDownButton();
            this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiUpdateApplicationDatabases = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new BLabel();
            this.gridApplications = new BDataGridViewEdit();
            this.ApplicationId = new DataGridViewBTextBoxColumn();
            this.DatabaseServer = new DataGridViewBTextBoxColumn();
            this.AdminDatabaseServer = new DataGridViewBTextBoxColumn();
            this.editApplication = new DataGridViewBButtonColumn();
            this.disabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox1 = new BWinGroupBox();
            this.llViewDLLInfo = new BLinkLabel();
            this.bPanel1 = new BPanel();
            this.ckHideUnusedApplications = new BCheckBox();
            this.llQuickSetAdminDBs = new BLinkLabel();
            this.llquickSetApplications = new BLinkLabel();
            this.panel1 = new BPanel();
            this.bLinkLabelUnitName = new BLinkLabel();
            this.bLinkLabelUnitID = new BLinkLabel();
            this.bLabel1 = new BLabel();
            this.btnAdvancedSettings = new BLinkLabel();
            this.panel2 = new BPanel();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.bPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrevious,
            this.tsbNext,
            this.tsSeparatorNavigation,
            this.tsbList,
            this.toolStripSeparator2,
            this.tsbAdd,
            this.toolStripButton1,
            this.labelNavigationPosition,
            this.toolStripSeparator1,
            this.tsbTools});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(705, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrevious.Image = Properties.Resources.PreviousRecord;
            this.tsbPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Size = new System.Drawing.Size(23, 22);
            this.tsbPrevious.Click += new System.EventHandler(this.tsbPrevious_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNext.Image = Properties.Resources.NextRecord;
            this.tsbNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Size = new System.Drawing.Size(23, 22);
            this.tsbNext.Click += new System.EventHandler(this.tsbNext_Click);
            // 
            // tsSeparatorNavigation
            // 
            this.tsSeparatorNavigation.Name = "tsSeparatorNavigation";
            this.tsSeparatorNavigation.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbList
            // 
            this.tsbList.Image = Properties.Resources.fields_16x16;
            this.tsbList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbList.Name = "tsbList";
            this.tsbList.Size = new System.Drawing.Size(23, 22);
            this.tsbList.Click += new System.EventHandler(this.tsbList_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = Properties.Resources.AddRecord;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(68, 22);
            this.tsbAdd.Text = "&Add Unit";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = Properties.Resources.DeleteRecord;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(80, 22);
            this.toolStripButton1.Text = "&Delete Unit";
            this.toolStripButton1.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // labelNavigationPosition
            // 
            this.labelNavigationPosition.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.labelNavigationPosition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.labelNavigationPosition.Name = "labelNavigationPosition";
            this.labelNavigationPosition.Size = new System.Drawing.Size(72, 22);
            this.labelNavigationPosition.Text = "Record 0 of 0";
            this.labelNavigationPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTools
            // 
            this.tsbTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem,
            this.tsiUpdateApplicationDatabases});
            this.tsbTools.Image = Properties.Resources.tools_16x16;
            this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new System.Drawing.Size(61, 22);
            this.tsbTools.Text = "&Tools";
            this.tsbTools.Visible = false;
            // 
            // updateAdministrationDatabasesForAllApplicationsToolStripMenuItem
            // 
            this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem.Name = "updateAdministrationDatabasesForAllApplicationsToolStripMenuItem";
            this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem.Size = new System.Drawing.Size(325, 22);
            this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem.Text = "Update Administration Databases for All Applications";
            this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem.Visible = false;
            this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem.Click += new System.EventHandler(this.updateAdministrationDatabasesForAllApplicationsToolStripMenuItem_Click);
            // 
            // tsiUpdateApplicationDatabases
            // 
            this.tsiUpdateApplicationDatabases.Name = "tsiUpdateApplicationDatabases";
            this.tsiUpdateApplicationDatabases.Size = new System.Drawing.Size(325, 22);
            this.tsiUpdateApplicationDatabases.Text = "Update Application Databases For All Applications";
            this.tsiUpdateApplicationDatabases.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(11, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Unit Name:";
            // 
            // gridApplications
            // 
            this.gridApplications.AllowUserToAddRows = false;
            this.gridApplications.AllowUserToDeleteRows = false;
            this.gridApplications.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridApplications.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridApplications.AutoGenerateColumns = false;
            this.gridApplications.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridApplications.BackgroundColor = System.Drawing.Color.Silver;
            this.gridApplications.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridApplications.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ApplicationId,
            this.DatabaseServer,
            this.AdminDatabaseServer,
            this.editApplication,
            this.disabled});
            this.gridApplications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridApplications.EnableHeadersVisualStyles = false;
            this.gridApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridApplications.GridColor = System.Drawing.Color.Silver;
            this.gridApplications.Location = new System.Drawing.Point(9, 23);
            this.gridApplications.MultiSelect = false;
            this.gridApplications.Name = "gridApplications";
            this.gridApplications.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridApplications.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridApplications.ShowNewRowString = false;
            this.gridApplications.Size = new System.Drawing.Size(675, 334);
            this.gridApplications.TabIndex = 2;
            // 
            // ApplicationId
            // 
            this.ApplicationId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ApplicationId.DataPropertyName = "ApplicationId";
            this.ApplicationId.HeaderText = "Application";
            this.ApplicationId.Name = "ApplicationId";
            this.ApplicationId.ReadOnly = true;
            this.ApplicationId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ApplicationId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ApplicationId.Width = 150;
            // 
            // DatabaseServer
            // 
            this.DatabaseServer.DataPropertyName = "DatabaseServer";
            this.DatabaseServer.HeaderText = "Application Database Summary";
            this.DatabaseServer.Name = "DatabaseServer";
            this.DatabaseServer.ReadOnly = true;
            this.DatabaseServer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AdminDatabaseServer
            // 
            this.AdminDatabaseServer.DataPropertyName = "AdminDatabaseServer";
            this.AdminDatabaseServer.HeaderText = "Administration Database Summary";
            this.AdminDatabaseServer.Name = "AdminDatabaseServer";
            this.AdminDatabaseServer.ReadOnly = true;
            // 
            // editApplication
            // 
            this.editApplication.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.editApplication.ButtonText = "Edit...";
            this.editApplication.HeaderText = "Edit";
            this.editApplication.Name = "editApplication";
            this.editApplication.Text = "Edit...";
            this.editApplication.UseColumnTextForButtonValue = true;
            this.editApplication.Width = 60;
            // 
            // disabled
            // 
            this.disabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.disabled.DataPropertyName = "Disabled";
            this.disabled.HeaderText = "Disabled";
            this.disabled.Name = "disabled";
            this.disabled.Width = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.groupBox1.Controls.Add(this.llViewDLLInfo);
            this.groupBox1.Controls.Add(this.gridApplications);
            this.groupBox1.Controls.Add(this.bPanel1);
            this.groupBox1.Controls.Add(this.llQuickSetAdminDBs);
            this.groupBox1.Controls.Add(this.llquickSetApplications);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(9);
            this.groupBox1.Size = new System.Drawing.Size(693, 387);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Application Database Settings";
            // 
            // llViewDLLInfo
            // 
            this.llViewDLLInfo.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llViewDLLInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llViewDLLInfo.AutoSize = true;
            this.llViewDLLInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llViewDLLInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llViewDLLInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llViewDLLInfo.LinkColor = System.Drawing.Color.Green;
            this.llViewDLLInfo.Location = new System.Drawing.Point(583, 0);
            this.llViewDLLInfo.Name = "llViewDLLInfo";
            this.llViewDLLInfo.Size = new System.Drawing.Size(101, 13);
            this.llViewDLLInfo.TabIndex = 12;
            this.llViewDLLInfo.TabStop = true;
            this.llViewDLLInfo.Text = "View DLL/DB Info...";
            this.llViewDLLInfo.Visible = false;
            // 
            // bPanel1
            // 
            this.bPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel1.Controls.Add(this.ckHideUnusedApplications);
            this.bPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bPanel1.Location = new System.Drawing.Point(9, 357);
            this.bPanel1.Name = "bPanel1";
            this.bPanel1.Size = new System.Drawing.Size(675, 21);
            this.bPanel1.TabIndex = 16;
            // 
            // ckHideUnusedApplications
            // 
            this.ckHideUnusedApplications.AutoSize = true;
            this.ckHideUnusedApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckHideUnusedApplications.Location = new System.Drawing.Point(3, 3);
            this.ckHideUnusedApplications.Name = "ckHideUnusedApplications";
            this.ckHideUnusedApplications.ReadOnly = false;
            this.ckHideUnusedApplications.Size = new System.Drawing.Size(146, 17);
            this.ckHideUnusedApplications.TabIndex = 0;
            this.ckHideUnusedApplications.Text = "Hide Unused Applications";
            this.ckHideUnusedApplications.UseVisualStyleBackColor = true;
            // 
            // llQuickSetAdminDBs
            // 
            this.llQuickSetAdminDBs.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llQuickSetAdminDBs.AutoSize = true;
            this.llQuickSetAdminDBs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llQuickSetAdminDBs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llQuickSetAdminDBs.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llQuickSetAdminDBs.LinkColor = System.Drawing.Color.Green;
            this.llQuickSetAdminDBs.Location = new System.Drawing.Point(398, 0);
            this.llQuickSetAdminDBs.Name = "llQuickSetAdminDBs";
            this.llQuickSetAdminDBs.Size = new System.Drawing.Size(150, 13);
            this.llQuickSetAdminDBs.TabIndex = 1;
            this.llQuickSetAdminDBs.TabStop = true;
            this.llQuickSetAdminDBs.Text = "Quick Set Admin Databases...";
            // 
            // llquickSetApplications
            // 
            this.llquickSetApplications.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llquickSetApplications.AutoSize = true;
            this.llquickSetApplications.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llquickSetApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llquickSetApplications.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llquickSetApplications.LinkColor = System.Drawing.Color.Green;
            this.llquickSetApplications.Location = new System.Drawing.Point(219, 0);
            this.llquickSetApplications.Name = "llquickSetApplications";
            this.llquickSetApplications.Size = new System.Drawing.Size(173, 13);
            this.llquickSetApplications.TabIndex = 0;
            this.llquickSetApplications.TabStop = true;
            this.llquickSetApplications.Text = "Quick Set Application Databases...";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel1.Controls.Add(this.bLinkLabelUnitName);
            this.panel1.Controls.Add(this.bLinkLabelUnitID);
            this.panel1.Controls.Add(this.bLabel1);
            this.panel1.Controls.Add(this.btnAdvancedSettings);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(705, 32);
            this.panel1.TabIndex = 17;
            // 
            // bLinkLabelUnitName
            // 
            this.bLinkLabelUnitName.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.bLinkLabelUnitName.AutoSize = true;
            this.bLinkLabelUnitName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLinkLabelUnitName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLinkLabelUnitName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.bLinkLabelUnitName.LinkColor = System.Drawing.Color.Green;
            this.bLinkLabelUnitName.Location = new System.Drawing.Point(68, 7);
            this.bLinkLabelUnitName.Name = "bLinkLabelUnitName";
            this.bLinkLabelUnitName.Size = new System.Drawing.Size(91, 13);
            this.bLinkLabelUnitName.TabIndex = 15;
            this.bLinkLabelUnitName.TabStop = true;
            this.bLinkLabelUnitName.Text = "<Set Unit Name>";
            this.bLinkLabelUnitName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bLinkLabelUnitName_LinkClicked);
            // 
            // bLinkLabelUnitID
            // 
            this.bLinkLabelUnitID.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.bLinkLabelUnitID.AutoSize = true;
            this.bLinkLabelUnitID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLinkLabelUnitID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLinkLabelUnitID.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.bLinkLabelUnitID.LinkColor = System.Drawing.Color.Green;
            this.bLinkLabelUnitID.Location = new System.Drawing.Point(345, 7);
            this.bLinkLabelUnitID.Name = "bLinkLabelUnitID";
            this.bLinkLabelUnitID.Size = new System.Drawing.Size(75, 13);
            this.bLinkLabelUnitID.TabIndex = 14;
            this.bLinkLabelUnitID.TabStop = true;
            this.bLinkLabelUnitID.Text = "<Set Unit ID>";
            this.bLinkLabelUnitID.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bLinkLabelUnitID_LinkClicked);
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(233, 7);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(106, 13);
            this.bLabel1.TabIndex = 12;
            this.bLabel1.Text = "BS&&A Online Unit ID:";
            // 
            // btnAdvancedSettings
            // 
            this.btnAdvancedSettings.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.btnAdvancedSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdvancedSettings.AutoSize = true;
            this.btnAdvancedSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.btnAdvancedSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvancedSettings.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnAdvancedSettings.LinkColor = System.Drawing.Color.Green;
            this.btnAdvancedSettings.Location = new System.Drawing.Point(569, 7);
            this.btnAdvancedSettings.Name = "btnAdvancedSettings";
            this.btnAdvancedSettings.Size = new System.Drawing.Size(109, 13);
            this.btnAdvancedSettings.TabIndex = 1;
            this.btnAdvancedSettings.TabStop = true;
            this.btnAdvancedSettings.Text = "Advanced Settings...";
            this.btnAdvancedSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnAdvancedSettings_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 57);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(6);
            this.panel2.Size = new System.Drawing.Size(705, 399);
            this.panel2.TabIndex = 18;
            // 
            // UnitSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UnitSetupControl";
            this.Size = new System.Drawing.Size(705, 456);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.bPanel1.ResumeLayout(false);
            this.bPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
