/*
 * Shows the audit trail of one record, or every deleted record of one table, in a read-only grid,
 * and lets the user open a detail form or print a report. The constructors fix the connection and
 * the two delegates that fetch and add rows. OnShown then sets the title, may swap the connection,
 * rebuilds the display options and starts LoadDetailsAsync. A background worker runs
 * getAuditDataTableDelegate with the selected option index. On completion the optional filter
 * runs, then FillGrid passes each row to addAuditRowToGridDelegate. Committing a new display
 * option reloads the grid, and DisplayMode is re-read from the combo box each time it is used.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Reporting;
using MelveTor.Reporting.Options;
using MelveTor.RecordManagement;
using MelveTor.Security;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Common
{
    public partial class RecordAuditSummaryForm : BRALANORForm
    {
        #region Constructors

        /// <summary>
        /// Read only once, in OnShown, to hide the tool strip, so a change after the form is shown
        /// does not hide or show the print button.
        /// </summary>
        private bool _ShowPrintButton = true;
        /// <summary>
        /// Unlike the print flag, the setter changes the combo box and label at once, unless
        /// AuditTrailType is General.
        /// </summary>
        private bool _ShowDisplayOptionDropDown = true;

        private AuditDataFormatDelegate _FormatAuditDetailsBeforeDisplay;
        private GetAuditReportToPrintDelegate _AuditRecordToPrintDelegate;
        private AuditDataFilterDelegate _FilterAuditRecordsBeforeDisplay;

        /// <summary>
        /// Back colour painted on whole grid rows whose hidden auditType cell is DeleteRecord; it
        /// has no setter.
        /// </summary>
        private Color _DeletedRecordColor = Color.FromArgb(255, 193, 187);

        /// <summary>
        /// A null id makes OnShown lock the view to the second display option (all deleted
        /// records), because there is no single record to show.
        /// </summary>
        private object _LinkedRecordId;
        private string _LinkedTableName;

        /// <summary>
        /// Used in the window title and, pluralised, in both display option texts; empty by
        /// default.
        /// </summary>
        private string _DisplayName = string.Empty;

        private AuditTrailType _AuditTrailType;

        private DatabaseConnectionInformation _ConnectionInformation;

        /// <summary>
        /// When true, OnShown keeps ConnectionInformation as it is instead of choosing between the
        /// admin and the regular connection.
        /// </summary>
        protected bool useAlternateConnection;

        /// <summary>
        /// These three fields are how callers replace loading, row adding and the detail form type;
        /// the two-argument and three-argument constructors point the delegates at this class's own
        /// virtual methods.
        /// </summary>
        public GetAuditDataTableDelegate getAuditDataTableDelegate;
        protected AddAuditRowToGridDelegate addAuditRowToGridDelegate;
        public Type recordAuditFormType;

        /// <summary>
        /// Passes a null connection, so the form starts with the global connection and OnShown may
        /// still change it.
        /// </summary>
        public RecordAuditSummaryForm(string tableName, object recordKey)
            : this(tableName, recordKey, null)
        {
        }

        public RecordAuditSummaryForm(string tableName, object recordKey, DatabaseConnectionInformation connectionInformation)
        {
            InitializeComponent();

            // The global connection is set first and replaced only when the caller supplies one;
            // only then is useAlternateConnection set.
            ConnectionInformation = ApplicationGlobal.DatabaseSettings.ConnectionInformation;

            if (connectionInformation != null)
            {
                useAlternateConnection = true;
                ConnectionInformation = connectionInformation;
            }

            LinkedRecordId = recordKey;
            LinkedTableName = tableName;

            // Handlers are wired before the delegates below are assigned; nothing runs until the
            // form is shown, so that order is enough.
            AssignEventHandlers();

            getAuditDataTableDelegate = GetAuditDataTable;
            addAuditRowToGridDelegate = AddAuditRowToGrid;
        }

        /// <summary>
        /// With caller-supplied delegates and detail form type, useAlternateConnection is set even
        /// though the connection stays the global one, so OnShown never switches to the admin
        /// connection for this form.
        /// </summary>
        public RecordAuditSummaryForm(string tableName, object recordKey, GetAuditDataTableDelegate getAuditDataTableDelegate, AddAuditRowToGridDelegate addAuditRowToGridDelegate, Type recordAuditFormType)
        {
            InitializeComponent();

            ConnectionInformation = ApplicationGlobal.DatabaseSettings.ConnectionInformation;

            AssignEventHandlers();

            LinkedTableName = tableName;
            LinkedRecordId = recordKey;
            this.getAuditDataTableDelegate = getAuditDataTableDelegate;
            this.addAuditRowToGridDelegate = addAuditRowToGridDelegate;
            this.recordAuditFormType = recordAuditFormType;
            useAlternateConnection = true;
        }

        #endregion

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowPrintButton
        {
            get { return _ShowPrintButton; }
            set
            {
                // Only stores the value; the effect is applied in OnShown.
                if (_ShowPrintButton == value) return;

                _ShowPrintButton = value;

            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowDisplayOptionDropDown
        {
            get { return _ShowDisplayOptionDropDown; }
            set
            {
                if (_ShowDisplayOptionDropDown == value) return;

                _ShowDisplayOptionDropDown = value;

                // For General audit trails the AuditTrailType setter has already hidden the
                // controls, and this setter leaves them hidden.
                if (AuditTrailType == AuditTrailType.General)
                    return;

                if (!value)
                {
                    cbDisplayOptions.Visible = false;
                    lbDisplayOption.Visible = false;
                }
                else
                {
                    cbDisplayOptions.Visible = true;
                    lbDisplayOption.Visible = true;
                }
            }
        }

        /// <summary>
        /// Gets sets a delegate to a callback helper method that can be used to format
        /// audit details. It is passed on to the details form when details are viewed.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AuditDataFormatDelegate FormatAuditDetailsBeforeDisplay
        {
            get { return _FormatAuditDetailsBeforeDisplay; }
            set
            {
                if (_FormatAuditDetailsBeforeDisplay == value) return;

                _FormatAuditDetailsBeforeDisplay = value;
            }
        }

        /// <summary>
        /// Gets sets a delegate to a callback helper method that supplies the report
        /// to print in place of the default audit summary report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetAuditReportToPrintDelegate AuditRecordToPrintDelegate
        {
            get { return _AuditRecordToPrintDelegate; }
            set
            {
                if (_AuditRecordToPrintDelegate == value) return;

                _AuditRecordToPrintDelegate = value;
            }
        }

        /// <summary>
        /// Gets sets a delegate to a callback helper method that can be used to filter
        /// records that will be displayed to the user.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AuditDataFilterDelegate FilterAuditRecordsBeforeDisplay
        {
            get { return _FilterAuditRecordsBeforeDisplay; }
            set
            {
                if (_FilterAuditRecordsBeforeDisplay == value) return;

                _FilterAuditRecordsBeforeDisplay = value;
            }
        }

        public Color DeletedRecordColor
        {
            get { return _DeletedRecordColor; }
        }

        public object LinkedRecordId
        {
            get { return _LinkedRecordId; }
            set
            {
                if (_LinkedRecordId == value) return;

                _LinkedRecordId = value;
            }
        }

        public string LinkedTableName
        {
            get { return _LinkedTableName; }
            set
            {
                if (_LinkedTableName == value) return;

                _LinkedTableName = value;
            }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                if (_DisplayName == value) return;

                _DisplayName = value;
            }
        }

        public AuditSummaryDisplayType DisplayMode
        {
            // The combo box index is converted straight to the enum, so the order of the two items
            // added in OnShown has to match the enum's values; the same index drives the loader
            // and the print options.
            get { return cbDisplayOptions.SelectedIndex.ToType<AuditSummaryDisplayType>(); }
        }

        public AuditTrailType AuditTrailType
        {
            get { return _AuditTrailType; }
            set
            {
                if (_AuditTrailType == value) return;

                _AuditTrailType = value;

                // General audit trails get no display option choice; any other type shows the
                // combo box and its label again, whatever ShowDisplayOptionDropDown holds.
                if (value == AuditTrailType.General)
                {
                    cbDisplayOptions.Visible = false;
                    lbDisplayOption.Visible = false;
                }
                else
                {
                    cbDisplayOptions.Visible = true;
                    lbDisplayOption.Visible = true;
                }
            }
        }

        public DatabaseConnectionInformation ConnectionInformation
        {
            get { return _ConnectionInformation; }
            set
            {
                if (_ConnectionInformation == value) return;

                _ConnectionInformation = value;
            }
        }

        #endregion

        #region Event Handling

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Printing needs both a report manager and the right to view the main audit table;
            // without either, the print button flag is cleared for good.
            if (ApplicationGlobal.ReportManager == null || !SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.ViewMainAuditTable))
                ShowPrintButton = false;

            if (!ShowPrintButton)
                bToolStrip1.Visible = false;

            // General trails quote the display name in the title, e.g. "invoice" gives "Invoice"
            // in quotes followed by Audit Trail; other types show it unquoted.
            if (AuditTrailType.Equals(AuditTrailType.General))
                Text = "\"" + DisplayName.ToTitleCase() + "\" Audit Trail";
            else
            {
                Text = DisplayName.ToTitleCase() + " Audit Trail";

                // Tables marked IsAdminTable in the table dictionary are read through the admin
                // connection; unknown tables and other tables use the regular one.
                if (!useAlternateConnection)
                {
                    if (ApplicationGlobal.TableInformationDictionary.ContainsKey(LinkedTableName) && ApplicationGlobal.TableInformationDictionary[LinkedTableName].IsAdminTable)
                        ConnectionInformation = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
                    else
                        ConnectionInformation = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
                }
            }

            // The designer's items are replaced with texts built from DisplayName, and index 0
            // (the current record's trail) is selected by default.
            cbDisplayOptions.Items.Clear();
            cbDisplayOptions.Items.Add("Show audit trail for the current " + StringTools.MakePlural(DisplayName));
            cbDisplayOptions.Items.Add("Show ALL deleted " + StringTools.MakePlural(DisplayName));
            cbDisplayOptions.SelectedIndex = 0;

            // With no linked record the combo box is set to deleted records and made read-only, so
            // the user cannot pick a view that needs a record id.
            if(LinkedRecordId == null)
            {
                cbDisplayOptions.SelectedIndex = 1;
                cbDisplayOptions.SetReadOnly(true);
            }

            // Loading starts only after the title, connection and display option are settled,
            // because the worker reads all three.
            LoadDetailsAsync();
        }

        /// <summary>
        /// Virtual, so a derived form can add or replace handlers; it runs from the constructors,
        /// before OnShown.
        /// </summary>
        protected virtual void AssignEventHandlers()
        {
            gridAuditDetails.DoubleClick += gridAuditDetails_DoubleClick;
            gridAuditDetails.KeyDown += gridAuditDetails_KeyDown;
            gridAuditDetails.CellFormatting += gridAuditDetails_CellFormatting;
            CommitControlData += RecordAuditSummaryForm_CommitControlData;
            tsbPrint.Click += tsbPrint_Click;
        }

        protected virtual void LoadDetailsAsync()
        {
            // The selected index is captured now and handed to the worker, so the background
            // thread never reads the combo box itself.
            var worker = new BRALANORBackgroundWorker(this);
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync(cbDisplayOptions.SelectedIndex);
        }

        protected virtual void ViewDetails()
        {
            // The grid allows a single selection only, so this skips the case where no row is
            // selected.
            if(gridAuditDetails.SelectedRows.Count != 1)
                return;

            // The hidden id cell of the selected audit row is passed to the Audit table's entry;
            // this happens before the deleted-records check below, so it runs in both modes.
            ApplicationGlobal.TableInformationDictionary["Audit"].Update(gridAuditDetails.SelectedRows[0].Cells["id"].Value);

            // The detail form receives the linked record id, not the audit row id.
            var key = LinkedRecordId;

            // Rows in deleted-records mode open no detail form; a balloon next to the View Details
            // button says so instead.
            if (DisplayMode == AuditSummaryDisplayType.DeletedRecordsWithBackups)
            {
                string message = "Deleted records do not contain details.";
                const string title = "No Details";
                BalloonTip balloon = BalloonTip.GetBallonTip();
                balloon.Format(btnViewDetails, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloon.Show();
                return;
            }

            RecordAuditForm recordAuditForm = null;

            // A custom detail form type must have a constructor accepting these four arguments in
            // this order, or CreateInstance throws.
            if (recordAuditFormType != null)
                recordAuditForm = (RecordAuditForm)Activator.CreateInstance(recordAuditFormType, AuditTrailType, ConnectionInformation, LinkedTableName, key);
            else
                recordAuditForm = new RecordAuditForm(AuditTrailType, ConnectionInformation, LinkedTableName, key);

            if (FormatAuditDetailsBeforeDisplay != null)
                recordAuditForm.FormatAuditDetailsBeforeDisplay = FormatAuditDetailsBeforeDisplay;

            // Modal; the detail form is disposed as soon as it closes.
            recordAuditForm.ShowDialog();
            recordAuditForm.Dispose();
            recordAuditForm = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs on the UI thread from the worker's completion handler with the already filtered
        /// table.
        /// </summary>
        protected virtual void FillGrid(DataTable dataTable)
        {
            // The current-record view hides the reference columns and shows the detail count; the
            // deleted view hides the count and leaves the reference columns to the row adder,
            // which only turns them on. Columns shown by an earlier deleted load stay visible.
            if (DisplayMode == AuditSummaryDisplayType.CurrentWithBackup)
            {
                gridAuditDetails.Columns["referenceField1"].Visible = false;
                gridAuditDetails.Columns["referenceField2"].Visible = false;
                gridAuditDetails.Columns["referenceField3"].Visible = false;
                gridAuditDetails.Columns["referenceField4"].Visible = false;
                gridAuditDetails.Columns["totalDetails"].Visible = true;
            }
            else
                gridAuditDetails.Columns["totalDetails"].Visible = false;

            gridAuditDetails.Rows.Clear();

            // Tells the row adder which call gets the first row, so column headers are set only
            // once per load.
            bool firstRecord = true;

            foreach(DataRow auditRow in dataTable.Rows)
            {
                addAuditRowToGridDelegate(auditRow, firstRecord, gridAuditDetails);
                firstRecord = false;
            }

            // View Details is enabled only when at least one row was added.
            btnViewDetails.Enabled = (gridAuditDetails.Rows.Count > 0);

            // Column 1 is the Date/Time column (column 0 is the hidden id), so the newest entry
            // ends up at the top.
            gridAuditDetails.Sort(gridAuditDetails.Columns[1], System.ComponentModel.ListSortDirection.Descending);
            // The "n0" format adds group separators, e.g. 1234 rows show as "Total Entries: 1,234"
            // in an English culture.
            rtTotalEntries.Text = "Total Entries: " + gridAuditDetails.Rows.Count.ToString("n0");
        }

        /// <summary>
        /// Default loader; runs on the worker thread, so it reads LinkedRecordId, LinkedTableName
        /// and ConnectionInformation but touches no controls.
        /// </summary>
        protected virtual DataTable GetAuditDataTable(AuditSummaryDisplayType auditSummaryDisplayType)
        {
            DataTable returnTable;
            string commandString = string.Empty;
            // The provider matches the connection's database type and quotes column names and
            // values for that database.
            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);

            object linkedRecordID = LinkedRecordId;

            // For these application types the record id is compared as a string; for the two types
            // below, EmailQueue audit rows are looked up with an empty Guid in place of the linked
            // id.
            if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.RealCAMA
                || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.RealEstate
                || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.RealEstateRentalDWelling
                || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.MassApprVCatsCategory)
            {
                linkedRecordID = LinkedRecordId.GetString();
            }
            else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AuditTaxReport
                || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.GenericRealEstateRentalDwelling)
            {
                if (LinkedTableName.EqualsIgnoreCase("EmailQueue"))
                    linkedRecordID = Guid.Empty;
            }

            // Both queries use the same template and differ only in the WHERE clause: the current
            // view matches referenceId and referenceTable, the deleted view matches auditType
            // DeleteRecord and referenceTable.
            switch (auditSummaryDisplayType)
            {
                case AuditSummaryDisplayType.CurrentWithBackup:

                    // The LEFT JOIN keeps audit rows that have no detail rows, and COUNT of the
                    // detail id skips NULLs, so such a row reports totalDetails 0; a row with
                    // three details reports 3.
                    const string withBackupQueryString =
                        "SELECT {0}, COUNT({1}) as totalDetails FROM Audit LEFT JOIN AuditDetails ON {2}={3} WHERE ({4}={5} AND {6}={7}) GROUP BY {0} ORDER BY {8} DESC";

                    // Placeholder {0} is the full Audit column list, used both in SELECT and GROUP
                    // BY, so each audit row appears once with its detail count, newest first.
                    commandString = string.Format(withBackupQueryString,
                                                  provider.DelimitColumns(true, "Audit", "id, auditDateTime, description, userName, auditType, referenceField1, referenceField2, referenceField3, referenceField4, referenceFieldLabel1, referenceFieldLabel2, referenceFieldLabel3, referenceFieldLabel4"),
                                                  provider.DelimitColumn("AuditDetails", "id"),
                                                  provider.DelimitColumn("Audit", "id"),
                                                  provider.DelimitColumn("AuditDetails", "auditid"),
                                                  provider.DelimitColumn("Audit", "referenceId"),
                                                  provider.DelimitValue(linkedRecordID),
                                                  provider.DelimitColumn("Audit", "referenceTable"),
                                                  provider.DelimitValue(LinkedTableName),
                                                  provider.DelimitColumn("Audit", "auditDateTime"));

                    break;

                case AuditSummaryDisplayType.DeletedRecordsWithBackups:

                    const string withoutBackupQueryString =
                        "SELECT {0}, COUNT({1}) as totalDetails FROM Audit LEFT JOIN AuditDetails ON {2}={3} WHERE ({4}={5} AND {6}={7}) GROUP BY {0} ORDER BY {8} DESC";

                    // Placeholder {5} becomes the numeric DeleteRecord value, so only deletion
                    // entries for the linked table are returned, whatever record they refer to.
                    commandString = string.Format(withoutBackupQueryString,
                                                  provider.DelimitColumns(true, "Audit", "id, auditDateTime, description, userName, auditType, referenceField1, referenceField2, referenceField3, referenceField4, referenceFieldLabel1, referenceFieldLabel2, referenceFieldLabel3, referenceFieldLabel4"),
                                                  provider.DelimitColumn("AuditDetails", "id"),
                                                  provider.DelimitColumn("Audit", "id"),
                                                  provider.DelimitColumn("AuditDetails", "auditid"),
                                                  provider.DelimitColumn("Audit", "auditType"),
                                                  provider.DelimitValue((int)MelveTor.Data.Auditing.AuditTypes.DeleteRecord),
                                                  provider.DelimitColumn("Audit", "referenceTable"),
                                                  provider.DelimitValue(LinkedTableName),
                                                  provider.DelimitColumn("Audit", "auditDateTime"));

                    break;
            }

            // The result goes back to the worker as e.Result; any exception here surfaces as
            // e.Error in the completion handler.
            returnTable = DataTools.GetDataTable(ConnectionInformation, commandString);

            return returnTable;
        }

        /// <summary>
        /// Builds the audit report either from the caller's delegate or from the built-in audit
        /// summary report, runs it with a destination prompt, and always disposes the report view
        /// afterwards.
        /// </summary>
        protected virtual void OnPrintClick()
        {
            IReportView reportView = null;

            try
            {
                if (AuditRecordToPrintDelegate != null)
                {
                    // The delegate receives the same display mode and record keys the grid uses; a
                    // null result shows an error and stops.
                    reportView = AuditRecordToPrintDelegate((AuditSummaryDisplayType)cbDisplayOptions.SelectedIndex, LinkedRecordId, LinkedTableName);

                    if (reportView == null)
                    {
                        BMessageBox.ShowError("An error has occurred while trying to create the Audit Report");
                        return;
                    }
                }
                else
                {
                    // The built-in report's options are cast to AuditReportOptions, so the report
                    // registered under this name has to use that options type.
                    reportView = ApplicationGlobal.ReportManager.GetReportInstance(BRALANORReportCategories.SystemReports.CategoryName, BRALANORReportCategories.SystemReports.Reports.AuditSummaryReport);

                    // Admin connections and the connection whose database name equals DTaxHistory
                    // each set their own flag, so the report reads the same database as the grid.
                    if (ConnectionInformation.ApplicationType == ApplicationType.Admin)
                        ((AuditReportOptions)reportView.ReportOptions).UseAdminConnectionInfo = true;
                    else if (ConnectionInformation.DatabaseName.Equals("DTaxHistory"))
                        ((AuditReportOptions)reportView.ReportOptions).UseTaxHistoryConnectionInfo = true;

                    ((AuditReportOptions)reportView.ReportOptions).DisplayType = (AuditSummaryDisplayType)cbDisplayOptions.SelectedIndex;
                    ((AuditReportOptions)reportView.ReportOptions).LinkedRecordID = LinkedRecordId;
                    ((AuditReportOptions)reportView.ReportOptions).LinkedTableName = LinkedTableName;
                    ((AuditReportOptions)reportView.ReportOptions).UseDateRange = false;
                }

                // This check covers the built-in report path, where GetReportInstance may return
                // null.
                if (reportView == null)
                {
                    BMessageBox.ShowError("An error has occurred while trying to create the Audit Report");
                    return;
                }

                ApplicationGlobal.ReportManager.RunReportPromptDestination(reportView, Population.AllRecords, true);
            }
            finally
            {
                // Runs on every exit, including the early returns and any exception from running
                // the report.
                if (reportView != null)
                {
                    reportView.Dispose();
                    reportView = null;
                }
            }
        }

        /// <summary>
        /// Header cells and row headers have negative indexes and are skipped.
        /// </summary>
        protected virtual void OnGridCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // The check is tied to one visible column (Date/Time) so it runs once per row paint
            // rather than per cell; it then colours the whole row through its default style.
            if (e.ColumnIndex == 1)
            {
                // Reads the hidden auditType cell, which AddAuditRowToGrid fills as an int.
                MelveTor.Data.Auditing.AuditTypes auditType = gridAuditDetails.Rows[e.RowIndex].Cells["auditType"].Value.ToType<MelveTor.Data.Auditing.AuditTypes>();

                if (auditType == MelveTor.Data.Auditing.AuditTypes.DeleteRecord)
                    gridAuditDetails.Rows[e.RowIndex].DefaultCellStyle.BackColor = DeletedRecordColor;
            }
        }

        /// <summary>
        /// Default row adder; tolerates a table without the reference columns by using empty
        /// strings, but id, auditDateTime, userName, description, totalDetails and auditType must
        /// be present.
        /// </summary>
        protected virtual void AddAuditRowToGrid(DataRow auditRow, bool firstRecord, DataGridView dataGridView)
        {
            string referenceField1 = auditRow.Table.Columns.Contains("referenceField1") ? auditRow["referenceField1"].ToType<string>() : string.Empty;
            string referenceField2 = auditRow.Table.Columns.Contains("referenceField2") ? auditRow["referenceField2"].ToType<string>() : string.Empty;
            string referenceField3 = auditRow.Table.Columns.Contains("referenceField3") ? auditRow["referenceField3"].ToType<string>() : string.Empty;
            string referenceField4 = auditRow.Table.Columns.Contains("referenceField4") ? auditRow["referenceField4"].ToType<string>() : string.Empty;
            string referenceFieldLabel1 = auditRow.Table.Columns.Contains("referenceFieldLabel1") ? auditRow["referenceFieldLabel1"].ToType<string>() : string.Empty;
            string referenceFieldLabel2 = auditRow.Table.Columns.Contains("referenceFieldLabel2") ? auditRow["referenceFieldLabel2"].ToType<string>() : string.Empty;
            string referenceFieldLabel3 = auditRow.Table.Columns.Contains("referenceFieldLabel3") ? auditRow["referenceFieldLabel3"].ToType<string>() : string.Empty;
            string referenceFieldLabel4 = auditRow.Table.Columns.Contains("referenceFieldLabel4") ? auditRow["referenceFieldLabel4"].ToType<string>() : string.Empty;

            // In the deleted view, the first row decides which reference columns appear and what
            // their headers say; later rows with other labels do not change them.
            if (firstRecord && DisplayMode == AuditSummaryDisplayType.DeletedRecordsWithBackups)
            {
                if (!string.IsNullOrWhiteSpace(referenceField1))
                {
                    gridAuditDetails.Columns["referenceField1"].Visible = true;
                    gridAuditDetails.Columns["referenceField1"].HeaderText = referenceFieldLabel1;
                }

                if(!string.IsNullOrWhiteSpace(referenceField2))
                {
                    gridAuditDetails.Columns["referenceField2"].Visible = true;
                    gridAuditDetails.Columns["referenceField2"].HeaderText = referenceFieldLabel2;
                }

                if (!string.IsNullOrWhiteSpace(referenceField3))
                {
                    gridAuditDetails.Columns["referenceField3"].Visible = true;
                    gridAuditDetails.Columns["referenceField3"].HeaderText = referenceFieldLabel3;
                }

                if (!string.IsNullOrWhiteSpace(referenceField4))
                {
                    gridAuditDetails.Columns["referenceField4"].Visible = true;
                    gridAuditDetails.Columns["referenceField4"].HeaderText = referenceFieldLabel4;
                }
            }

            // Values are given in the grid's column order: id, date/time, user, description, four
            // reference fields, detail count and audit type; reordering the columns means
            // reordering this list.
            dataGridView.Rows.Add(auditRow["id"].ToType<long>(),
                                  auditRow["auditDateTime"].ToType<DateTime>(),
                                  auditRow["userName"].ToType<string>(),
                                  auditRow["description"].ToType<string>(),
                                  referenceField1,
                                  referenceField2,
                                  referenceField3,
                                  referenceField4,
                                  auditRow["totalDetails"].ToType<double>(),
                                  auditRow["auditType"].ToType<int>());
        }

        #endregion

        #region Control Events

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            OnPrintClick();
        }

        private void gridAuditDetails_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the grid opens the same detail view as a double click or the button.
            if (e.KeyCode == Keys.Return)
                ViewDetails();
        }

        private void gridAuditDetails_DoubleClick(object sender, EventArgs e)
        {
            ViewDetails();
        }

        #endregion

        #region DoWork Events

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed load shows a message and leaves the grid as it was.
            if (e.Error != null)
            {
                BMessageBox.ShowError("An error has occurred while loading the audit trail");
                return;
            }

            var dataTable = e.Result as DataTable;

            if (dataTable == null)
                return;

            // The filter gets the table before any row is added, so it can remove or change rows
            // in place.
            if (FilterAuditRecordsBeforeDisplay != null)
                FilterAuditRecordsBeforeDisplay(dataTable);

            FillGrid(dataTable);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the combo box index captured in LoadDetailsAsync, converted to the
            // display type.
            var auditSummaryDisplayType = e.Argument.ToType<AuditSummaryDisplayType>();

            // Whichever loader the constructor set runs on the worker thread; its table is handed
            // to worker_RunWorkerCompleted.
            e.Result = getAuditDataTableDelegate(auditSummaryDisplayType);
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnViewDetails_Click(object sender, EventArgs e)
        {
            ViewDetails();
        }

        private void gridAuditDetails_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            OnGridCellFormatting(e);
        }

        private void RecordAuditSummaryForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            // Only a committed change of the display option reloads the grid; commits of other
            // controls are ignored.
            if (control.Equals(cbDisplayOptions))
                LoadDetailsAsync();
        }
    }
}
