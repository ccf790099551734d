using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Forms;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Tools.Email;
using MelveTor.Threading;
using BDataGridViewReadOnly = LanbeLia.Controls.Common.BDataGridViewReadOnly;

namespace LanbeLia.Dialog.Internal.Email
{
    /// <summary>Email queue viewer across all applications.</summary>
    public partial class BRALANOREmailQueueAllApps : BRALANORForm
    {
        /// <summary>The _thread pool</summary>
        private readonly BThreadPool _ThreadPool = new BThreadPool();
        /// <summary>Gets the thread pool.</summary>
        /// <value>The thread pool.</value>
        [Browsable(false)]
        public BThreadPool ThreadPool { get { return _ThreadPool; } }

        /// <summary>The _email service server name</summary>
        private string _EmailServiceServerName = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.EmailServiceServer;

        /// <summary>Gets or sets the name of the email service server.</summary>
        /// <value>The name of the email service server.</value>
        public string EmailServiceServerName
        {
            get { return _EmailServiceServerName; }
            set
            {
                // Assigning an equal value does nothing.
                if (_EmailServiceServerName == value) 
                    return;

                _EmailServiceServerName = value;
            }
        }

        /// <summary>The _application type filter index</summary>
        private int _ApplicationTypeFilterIndex;

        /// <summary>Gets or sets the index of the application type filter.</summary>
        /// <value>The index of the application type filter.</value>
        public int ApplicationTypeFilterIndex
        {
            get { return _ApplicationTypeFilterIndex; }
            set
            {
                // Assigning an equal value does nothing.
                if (_ApplicationTypeFilterIndex == value) 
                    return;

                _ApplicationTypeFilterIndex = value;
            }
        }

        /// <summary>Gets or sets the worker thread count.</summary>
        /// <value>The worker thread count.</value>
        private int WorkerThreadCount { get; set; }

        /// <summary>The form closing</summary>
        private bool _formClosing;

        /// <summary>The _email queue lock object</summary>
        private readonly object _emailQueueLockObject = new object();

        /// <summary>The email settings</summary>
        private EmailServerSettings _emailSettings;

        /// <summary>The _num rows</summary>
        private int _numRows;

        /// <summary>Initializes a new instance of the <see cref="BRALANOREmailQueueAllApps" /> class.</summary>
        public BRALANOREmailQueueAllApps()
        {
            InitializeComponent();

            dgEmailQueue.DoubleClick += DgEmailQueue_DoubleClick;

            // The bindings are set up before LoadData, so the first load sees the bound filter
            // state.
            SetupBindings();

            LoadData();
        }

        /// <summary>Raises the <see cref="E:System.Windows.Forms.Form.Closing" /> event.</summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs" /> that contains the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // This flag is set so LoadData stops starting work.
            _formClosing = true;
        }

        #region Controls Options

        /// <summary>Setups the bindings.</summary>
        private void SetupBindings()
        {
            ControlTools.AddObjectLink(tbEmailServiceServer, "EmailServiceServerName", this);

            // The combo items are filled before SelectedValue is bound to
            // ApplicationTypeFilterIndex.
            ControlTools.SetComboBoxItemsForApplicationTypes((BComboBox)cbApplicationName.EditControl);

            cbApplicationName.EditControl.DataBindings.Add("SelectedValue", this, "ApplicationTypeFilterIndex");

            // The application combo is enabled only while the filter checkbox is checked.
            ControlTools.AddObjectLink(cbApplicationName, "Enabled", "Checked", cbFilterByApplication);
        }


        /// <summary>Updates the progess.</summary>
        /// <param name="incrementThreadsStarted">if set to <c>true</c> [increment threads started].</param>
        private void UpdateProgess(bool incrementThreadsStarted)
        {
            lock (_emailQueueLockObject)
            {
                if (incrementThreadsStarted)
                    WorkerThreadCount++;
                else
                    WorkerThreadCount--;

                if (WorkerThreadCount > 0)
                {
                    lLoadingData.Text = @"Loading Data, Please wait...  " +
                                        "Active Worker Threads: " + WorkerThreadCount.ToString();

                    btnRefreshData.Enabled = false;
                }
                else
                {
                    // A count of zero means all queued loads have completed.
                    lLoadingData.Text = @"";

                    btnRefreshData.Enabled = true;
                }

                // update queue count
                lQueueCount.Text = @"Email Queue Count: " + _numRows.ToString();

                // This lets the label and button changes paint while LoadData is still queuing
                // work on the UI thread.
                Application.DoEvents();
            }
        }
        #endregion

        #region Email Logic

        /// <summary>Loads the data.</summary>
        private void LoadData()
        {
            // No new load starts once the form has begun closing.
            if (_formClosing)
                return;

            // The connection check comes before the grid is cleared, so a failed check leaves the
            // previous rows on screen.
            if (!TryEmailServiceConnection())
                return;

            try
            {
                // not thread safe we just clear it before the thread starts to work
                dgEmailQueue.Rows.Clear();

                // The row counter is reset together with the grid, and each completion adds to it.
                _numRows = 0;

                BRALANOREmailServerClient emailServer = BRALANOREmailServerClient.GetEmailServiceClient(EmailServiceServerName);

                _emailSettings = emailServer.GetEmailServerSettings();
                // A null reply is replaced with a default settings object instead of stopping the
                // load.
                if (_emailSettings == null)
                    _emailSettings = new EmailServerSettings();

                foreach (SerializableDatabaseConnectionInformation con in _emailSettings.ConnectionsTable)
                {
                    DatabaseConnectionInformation dbInfo = EmailServerSettings.DBInfoFromSerializable(con);

                    // Connections that cannot be converted are skipped and do not raise the worker
                    // count.
                    if (dbInfo == null)
                        continue;

                    // This filter applies only while the checkbox is ticked. It compares the
                    // numeric application type with the index bound to the combo's SelectedValue.
                    if(cbFilterByApplication.Checked && ((int)dbInfo.ApplicationType != ApplicationTypeFilterIndex))
                        continue;

                    // The count is raised before the item is queued, so its completion never
                    // decrements a count that was not yet raised.
                    UpdateProgess(true);

                    ThreadPool.QueueWorkItem(loadEmailQueueDataDetails_DoWork,
                                             loadEmailQueueDataDetails_RunWorkerCompleted, dbInfo);
                }
            }
            catch (Exception ex)
            {
                // An error here stops further queuing. Items already queued still finish and
                // decrement the count.
                BMessageBoxWithDetails.Show("An error was encountered while trying to load the email queue","Error",ex,MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>Updates the email queue grid.</summary>
        /// <param name="dbInfo">The database information.</param>
        /// <param name="dataTable">The data table.</param>
        private void UpdateEmailQueueGrid(DatabaseConnectionInformation dbInfo, DataTable dataTable)
        {
            if ((dataTable == null) || (dbInfo == null) || (dataTable.Rows.Count == 0))
                return;
                
            foreach (DataRow row in dataTable.Rows)
            {
                // This counts every row added across all databases, and the total is shown by
                // UpdateProgess.
                ++_numRows;

                string emailTo = row["toAddress"].ToType<string>();
                // Courier recipients are replaced in the grid itself, so the double-click dialog,
                // which reads the grid cell, also shows the masked text.
                if (dbInfo.ApplicationType == ApplicationType.Courier)
                    emailTo = "HR / Confidential";

                // Values must follow the designer's column order: application, dateCreated,
                // toAddress, Subject, instance, errorMessage. For example, server "SRV1" and
                // database "Payroll" show as "SRV1.Payroll".
                dgEmailQueue.Rows.Add(new object[]{
                    ApplicationTypeStrings.GetString(dbInfo.ApplicationType),
                    DataTools.ToType<DateTime>(row["dateCreated"]),
                    emailTo,
                    DataTools.ToType<string>(row["subject"]),
                    dbInfo.ServerName + "." + dbInfo.DatabaseName,
                    DataTools.ToType<string>(row["errorMessage"])});
            }
        }


        /// <summary>Tries the email service connection.</summary>
        /// <returns>true if can connect to the email service; otherwise false.</returns>
        private bool TryEmailServiceConnection()
        {
            try
            {
                // Both failure paths show a message and return false, so LoadData stops without
                // touching the grid.
                if (!BRALANOREmailServerClient.CanConnectToEmailService(EmailServiceServerName))
                {
                    BMessageBox.ShowError("Cannot connect to the BS&A email service");

                    return false;
                }
            }    
            catch (Exception ex)
            {
                BMessageBoxWithDetails.Show("An error was encountered while trying to connect to the BS&A Email Service", "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }
        #endregion Email Logic

        #region Filter

        /// <summary>Gets the where clause.</summary>
        /// <param name="dbInfo">The database information.</param>
        /// <returns>Filter string</returns>
        private string GetWhereClause(DatabaseConnectionInformation dbInfo)
        {
            string rtnStr = "";

            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(dbInfo.DBType);

            if(dtbDateScheduledFromFilter.DateTime.HasValue)
            {
                // The date filter applies only when both From and To are set. A single date gives
                // no WHERE clause, and every queued row is returned.
                if(dtbDateScheduledToFilter.DateTime.HasValue)
                    rtnStr += provider.DelimitDateBetween("dateCreated", dtbDateScheduledFromFilter.DateTime,dtbDateScheduledToFilter.DateTime);
            }

            // With no conditions an empty string is returned, so the query has no trailing WHERE.
            if(!string.IsNullOrEmpty(rtnStr))
                return " WHERE " + rtnStr;
            
            return "";
        }
        #endregion

        #region Events

        /// <summary>Handles the DoubleClick event of the dgEmailQueue control.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DgEmailQueue_DoubleClick(object sender, EventArgs e)
        {
            // make sure there is only one row selected when double clicked
            if (dgEmailQueue.SelectedRows.Count != 1)
                return;

            // Cells are read by the column Name set in the designer. MultiSelect is off and
            // FullRowSelect is on, so the check above admits a single row.
            DateTime created = DataTools.ToType<DateTime>(dgEmailQueue.SelectedRows[0].Cells["dateCreated"].Value);
            string application = DataTools.ToType<string>(dgEmailQueue.SelectedRows[0].Cells["application"].Value);
            string to = DataTools.ToType<string>(dgEmailQueue.SelectedRows[0].Cells["toAddress"].Value);
            string instance = DataTools.ToType<string>(dgEmailQueue.SelectedRows[0].Cells["instance"].Value);
            string errorMessage = DataTools.ToType<string>(dgEmailQueue.SelectedRows[0].Cells["errorMessage"].Value);

            string message = string.Format
                                (
                                    "Application: {0}\r\nCreated: {1}\r\nEmail Address: {2}\r\nInstance: {3}\r\n\r\nError: {4}",
                                    application,
                                    created.ToShortDateString(),
                                    to,
                                    instance,
                                    errorMessage
                                );

            BMessageBox.Show(message, "Row Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>Load email queue data details BackgroundWorker DoWork method.</summary>
        /// <param name="e">The <see cref="ThreadPoolWorkerEventArgs" /> instance containing the event data.</param>
        private void loadEmailQueueDataDetails_DoWork(ThreadPoolWorkerEventArgs e)
        {
            // The argument is the dbInfo passed to QueueWorkItem. A null argument results in
            // (null, null).
            DatabaseConnectionInformation dbInfo = e.Argument as DatabaseConnectionInformation;
            DataTable dataTable = null;

            try
            {
                if (dbInfo != null)
                {
                    string command = "SELECT [id], [subject], [body], [toAddress], [currentUser], " +
                                            "[dateCreated], [toUserName], [filesToAttach], [errorMessage], " +
                                            "[sendDate], [currentUserEmail] FROM EmailQueue " + GetWhereClause(dbInfo);
                            

                    dataTable = DataTools.GetDataTable(dbInfo, command);
                }
            }
            catch
            {
                // Any query failure is dropped silently, and that database contributes no rows.
                dbInfo = null;
                dataTable = null;
            }

            // The worker hands back dbInfo together with its table so the completion handler
            // formats rows for the connection that was actually queried. On failure both are null,
            // and UpdateEmailQueueGrid then adds nothing.
            e.Results = new object[] {dbInfo, dataTable};
        }

        /// <summary>Load email queue data details BackgroundWorker RunWorkerCompleted method.</summary>
        /// <param name="e">The <see cref="ThreadPoolWorkerEventArgs" /> instance containing the event data.</param>
        private void loadEmailQueueDataDetails_RunWorkerCompleted(ThreadPoolWorkerEventArgs e)
        {
            //We pass the DbInfo down through the results
            //otherwise we run into syncronization issues.
            //This way the UI has the proper settings
            object[] results = e.Results as object[];

            try
            {
                DatabaseConnectionInformation dbInfo = (DatabaseConnectionInformation)results[0];
                DataTable dataTable = (DataTable)results[1];

                UpdateEmailQueueGrid(dbInfo, dataTable);
            }
            catch
            {
            }
            finally
            {
                // This runs even if adding rows throws, so every UpdateProgess(true) in LoadData
                // is matched by one decrement and the count can return to zero, re-enabling
                // Refresh.
                UpdateProgess(false);
            }
        }


        /// <summary>Handles the Click event of the btnRefreshData control.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnRefreshData_Click(object sender, EventArgs e)
        {
            // Refresh is refused while workers are pending, because LoadData clears the grid and
            // resets _numRows, and pending completions would still add their rows afterwards.
            if (WorkerThreadCount > 0)
            {
                var tt = BalloonTip.GetBallonTip();
                tt.Format(btnRefreshData, BalloonTipType.MessageBalloon, @"Information",
                          "You must wait for all threads to complete", BalloonAlignment.BottomRight,
                          BalloonTipIcon.Info);
                tt.Show();
            }
            else
                LoadData();
        }

        /// <summary>Handles the Click event of the btnClose control.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
