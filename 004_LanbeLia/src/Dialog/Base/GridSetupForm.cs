/*
 * Shows one database table's rows in an editable grid, with toolbar buttons to add, delete, print,
 * audit and run tools, and buttons to save, discard changes and close. A subclass calls a
 * constructor with the table name and a display category. OnLoad then runs three steps in order:
 * InitializeForm wires grid events and optional top and bottom user controls, LoadColumns lets the
 * subclass add columns through AddColumn or AddUnboundColumn, and LoadDataAsync builds a SELECT on
 * a background worker and binds the result when the worker finishes. The required, read-only,
 * unique and editable-while-new name lists filled while columns are added drive both cell
 * validation and the read-only decisions. Saving builds an audit record from the changed rows,
 * then writes the data and the audit entries in one transaction that rolls back on any exception.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Common;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.RecordManagement;
using MelveTor.Tools;
using LorreviaProvider = MelveTor.Data.SqlClient.LorreviaProvider;

#endregion

namespace LanbeLia.Dialog.Base
{
    /// <summary>
    /// </summary>
    public class GridSetupForm : BRALANORForm
    {
        #region Delegates

        /// <summary>
        /// Handed to the audit summary dialog in ViewAuditTrailHistory, and only when it is
        /// non-null.
        /// </summary>
        private GetAuditReportToPrintDelegate _AuditReportToPrintDelegate;

        #endregion

        #region Member Variables and Properties

        private bool _ShowAuditButton = true;
        private bool _ShowAuditPrintButton = true;

        ///<summary>
        ///Indicates whether the Audit Button is shown.
        ///</summary>
        public bool ShowAuditButton
        {
            get { return _ShowAuditButton; }
            set
            {
                _ShowAuditButton = value;
                // The toolbar Audit button and the View changes link both follow this flag.
                // ShowSaveCancelButton reads the stored flag again, so the link stays hidden after
                // it is set to false.
                tsbAudit.Visible = tsbAudit.Enabled = value;
                btnViewChanges.Visible = btnViewChanges.Enabled = value;
            }
        }

        /// <summary>
        /// Only stores the value; ViewAuditTrailHistory copies it to the summary dialog's
        /// ShowPrintButton each time the dialog is opened.
        /// </summary>
        [Browsable(false)]
        public bool ShowAuditPrintButton
        {
            get { return _ShowAuditPrintButton; }
            set
            {
                if (_ShowAuditPrintButton == value)
                {
                    return;
                }
                _ShowAuditPrintButton = value;
            }
        }

        [Browsable(false)]
        public GetAuditReportToPrintDelegate AuditReportToPrintDelegate
        {
            get { return _AuditReportToPrintDelegate; }
            set
            {
                if (_AuditReportToPrintDelegate == value)
                {
                    return;
                }
                _AuditReportToPrintDelegate = value;
            }
        }
        /// <summary>
        /// </summary>
        private string _WhereClause = string.Empty;

        ///<summary>
        ///The where clause used in conjunction with the SQL select query.
        ///</summary>
        public string WhereClause
        {
            get { return _WhereClause; }
            set
            {
                if (_WhereClause == value)
                {
                    return;
                }
                // Read only when worker_DoWork builds the next SELECT. The text goes after WHERE
                // exactly as given, so changing it does not reload the grid by itself.
                _WhereClause = value;
            }
        }

        /// <summary>
        /// When non-empty, worker_DoWork appends it after ORDER BY; for example "name" produces
        /// "... ORDER BY name".
        /// </summary>
        private string _OrderByClause = string.Empty;

        ///<summary>
        ///The Order By Clause used in conjunction with the SQL select query.
        ///</summary>
        public string OrderByClause
        {
            get { return _OrderByClause; }
            set
            {
                if (_OrderByClause == value)
                {
                    return;
                }
                _OrderByClause = value;
            }
        }

        /// <summary>
        ///     Returns the list control on the form in the middle panel.
        /// </summary>
        public virtual BDataGridViewEdit Grid
        {
            // Every method in this class reaches the grid through this property rather than
            // gridList, so an override redirects event wiring, column building, validation and
            // saving to another grid.
            get { return gridList; }
        }

        /// <summary>
        ///     Returns the datagridview columns for the current datagridview. Can be used to add data bindings.
        /// </summary>
        public DataGridViewColumnCollection Columns
        {
            // GenerateAuditEntries uses Columns[0] to describe deleted rows, so the first column
            // added matters for auditing.
            get { return Grid.Columns; }
        }

        private UserControl _TopUserControl;

        /// <summary>
        /// InitializeForm overwrites the backing field with GetTopUserControl's result, so a value
        /// assigned before the form loads is replaced.
        /// </summary>
        public UserControl TopUserControl
        {
            get { return _TopUserControl; }
            set { _TopUserControl = value; }
        }

        private UserControl _BottomUserControl;

        /// <summary>
        /// Like TopUserControl, this is replaced in InitializeForm by GetBottomUserControl's
        /// result.
        /// </summary>
        public UserControl BottomUserControl
        {
            get { return _BottomUserControl; }
            set { _BottomUserControl = value; }
        }

        private string _CategoryName = string.Empty;

        /// <summary>
        ///     The name of the category we are listing.  The title of the form uses this for naming purposes.  See 'Identifier'.
        /// </summary>
        public string CategoryName
        {
            get { return _CategoryName; }
            private set
            {
                if (_CategoryName == value)
                {
                    return;
                }
                _CategoryName = value;
                // Keeps the title label in step with the category; for example "Color" shows
                // "Color list". The private setter means only the constructor changes it.
                labelTitleString.Text = value + " list";
            }
        }

        /// <summary>
        /// Set only by the constructor. It serves as the adapter table mapping, the key into the
        /// loaded DataSet and the key into ApplicationGlobal.TableInformationDictionary.
        /// </summary>
        private string _TableName = string.Empty;

        /// <summary>
        ///     The table name which holds our category.
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
        }

        /// <summary>
        /// Names the key column. worker_DoWork marks it unique, makes it the primary key when
        /// needed and gives it either negative auto-increment values or, for Guid columns, new Guid
        /// values through GridSetupForm_TableNewRow.
        /// </summary>
        private string _Identifier = @"id";

        /// <summary>
        ///     The column name which holds our unique identifier to be our primary key.
        /// </summary>
        public string Identifier
        {
            get { return _Identifier; }
            set
            {
                if (_Identifier == value)
                {
                    return;
                }
                _Identifier = value;
            }
        }

        /// <summary>
        /// LoadDataSetThread creates an instance of this type when it is a DataSet; a null type or
        /// any other type falls back to a plain DataSet.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Type DataSetType
        {
            get { return _DataSetType; }
            set { _DataSetType = value; }
        }

        /// <summary>
        ///     The Tools button which allows you to add custom dropdown menu options.
        /// </summary>
        public BToolStripDropDownButton ToolsButton
        {
            get { return tsbTools; }
        }

        /// <summary>
        ///     The Add button which is clickable.
        /// </summary>
        public ToolStripButton AddButton
        {
            get { return tsbAdd; }
        }

        /// <summary>
        ///     The Delete button which is clickable.
        /// </summary>
        public ToolStripButton DeleteButton
        {
            get { return tsbDelete; }
        }

        private bool _ShowTools;

        [Category("Toolbar"), Description("Indicates whether the Tools button is displayed.")]
        public bool ShowTools
        {
            get { return _ShowTools; }
            set
            {
                if (_ShowTools == value)
                {
                    return;
                }
                _ShowTools = value;
                tsbTools.Visible = value;
                // The separator shows while either Tools or Print is visible; for example, hiding
                // Tools while Print is shown keeps it.
                tsSeparator2.Visible = (value || _ShowPrint);
            }
        }

        private bool _ShowToolbar = true;

        [Category("Toolbar"), Description("Indicates whether the Toolstrip is displayed.")]
        public bool ShowToolbar
        {
            get { return _ShowToolbar; }
            set
            {
                if (_ShowToolbar == value)
                {
                    return;
                }
                _ShowToolbar = value;
                // Hides the whole tool strip, and with it the Add, Delete, Print, Audit and Tools
                // buttons.
                ToolBar.Visible = value;
            }
        }

        private bool _ShowPrint;

        [Category("Toolbar"), Description("Indicates whether the Print button is displayed.")]
        public bool ShowPrint
        {
            get { return _ShowPrint; }
            set
            {
                if (_ShowPrint == value)
                {
                    return;
                }
                _ShowPrint = value;
                tsbPrint.Visible = value;
                // Same separator rule as ShowTools: the separator is visible when Print or Tools
                // is shown.
                tsSeparator2.Visible = (value || _ShowTools);
            }
        }

        [Browsable(false)]
        public DataRow SelectedDataRow
        {
            // Returns whatever the grid reports as selected; no copy is made here.
            get { return Grid.SelectedDataRow; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AuditDataFilterDelegate FilterAuditRecordsBeforeDisplay
        {
            // Passed to the audit summary dialog only when non-null.
            get { return _FilterAuditRecordsBeforeDisplay; }
            set
            {
                if (_FilterAuditRecordsBeforeDisplay == value)
                {
                    return;
                }
                _FilterAuditRecordsBeforeDisplay = value;
            }
        }

        private bool _ApplyColumnSchema = true;

        /// <summary>
        /// When true, worker_RunWorkerCompleted lets the grid adjust its columns from the loaded
        /// schema table.
        /// </summary>
        [DefaultValue(true)]
        public bool ApplyColumnSchema
        {
            get { return _ApplyColumnSchema; }
            set
            {
                if (_ApplyColumnSchema == value)
                {
                    return;
                }
                _ApplyColumnSchema = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowAuditDispalyOptionDropDown
        {
            // The constructor sets this to false even though the field starts as true. It is
            // copied to the summary dialog's ShowDisplayOptionDropDown.
            get { return _ShowAuditDispalyOptionDropDown; }
            set
            {
                if (_ShowAuditDispalyOptionDropDown == value)
                {
                    return;
                }
                _ShowAuditDispalyOptionDropDown = value;
            }
        }

        #endregion

        #region Protected Member Variables

        /// <summary>
        /// Column names that must not be blank. These are read by ValidateRequiredFields, by
        /// gridList_ValidateInput and by GetDeletionText, which uses one of them to name the item
        /// being deleted.
        /// </summary>
        private List<string> listRequiredFields = new List<string>();
        /// <summary>
        /// Columns shown read-only on existing rows. GetReadOnlyCells checks this list with
        /// case-sensitive Contains, while the editable-while-new list is compared ignoring case.
        /// </summary>
        protected List<string> listReadOnlyFields = new List<string>();
        /// <summary>
        /// Columns whose proposed value is checked against the other rows of the bound table in
        /// gridList_ValidateInput.
        /// </summary>
        protected List<string> listUniqueFields = new List<string>();
        /// <summary>
        /// Columns editable only while their row is in the Added state;
        /// SetColumnOnlyEditableWhileNew also adds them to the read-only list.
        /// </summary>
        protected List<string> listOnlyEditableWhileNew = new List<string>();
        /// <summary>
        /// Used for the provider lookup, the load connection, the save connection and the audit
        /// summary dialog.
        /// </summary>
        protected DatabaseConnectionInformation connectionInformation;
        private bool _ShowAuditDispalyOptionDropDown = true;

        private AuditDataFilterDelegate _FilterAuditRecordsBeforeDisplay;

        #endregion Protected Member Variables

        #region Private Member Variables

        private bool _InitialAddMode;

        /// <summary>
        /// When true, the form is a single add dialog. Loading opens a new row, a successful save
        /// sets DialogResult to OK and keeps the first added row, cancelling the new row sets
        /// DialogResult to Cancel, and OnClosing skips its save step and passes the kept row to the
        /// table information.
        /// </summary>
        public bool InitialAddMode
        {
            get { return _InitialAddMode; }
            set { _InitialAddMode = value; }
        }

        protected Type _DataSetType;
        private LorreviaProvider provider;
        /// <summary>
        /// When true, OnClosing skips its validate-and-save step.
        /// </summary>
        private bool clickedClose;
        /// <summary>
        /// Together with boundColumns, records which kinds of column have been added; once both are
        /// true, AddColumn switches the grid to VirtualMode.
        /// </summary>
        private bool unboundColumns;
        private bool boundColumns;
        /// <summary>
        /// The first row that was in the Added state before the last successful save in add mode;
        /// OnClosing hands it to the table information's Update.
        /// </summary>
        private DataRow initialAddRow;

        #endregion Private Member Variables

        #region Properties

        #endregion Properties

        #region Constructor(s)

        /// <summary>
        /// Builds only the designer controls. Table name, category and connection information stay
        /// at their defaults, so a subclass using this constructor must supply them some other way.
        /// </summary>
        protected GridSetupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="categoryDisplayString"></param>
        public GridSetupForm(string tableName, string categoryDisplayString) : this(tableName, categoryDisplayString, ApplicationGlobal.DatabaseSettings.ConnectionInformation)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="categoryDisplayString"></param>
        /// <param name="connectionInformation"></param>
        public GridSetupForm(string tableName, string categoryDisplayString, DatabaseConnectionInformation connectionInformation) : this(tableName, categoryDisplayString, connectionInformation, null)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="categoryDisplayString"></param>
        /// <param name="connectionInformation"></param>
        /// <param name="typeDataSet"></param>
        public GridSetupForm(string tableName, string categoryDisplayString, DatabaseConnectionInformation connectionInformation, Type typeDataSet)
        {
            InitializeComponent();

            foreach (ToolStripItem item in ToolBar.Items)
            {
                // Applies the default font first and then scales that result by the GUI scale
                // factor, so scaling is always based on the default face.
                item.Font = ControlTools.GetBralanorDefaultFont(item.Font);
                item.Font = ControlTools.ScaleFont(item.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
            }

            if (Grid != null)
            {
                // Routes the Delete key to DoDelete so it passes the same checks as the toolbar
                // button.
                Grid.KeyDown += Grid_KeyDown;
            }

            this.DataSetType = typeDataSet;
            _TableName = tableName;
            // Goes through the private setter so the title label is updated as well.
            CategoryName = categoryDisplayString;
            this.connectionInformation = connectionInformation;
            // Turned off here, so the audit summary hides its display-option drop-down unless a
            // caller sets this back to true after construction.
            ShowAuditDispalyOptionDropDown = false;
        }

        #endregion Constructor(s)

        #region Methods

        #region Virtual Methods

        /// <summary>
        ///     Allows user to set up default values.
        /// </summary>
        protected virtual void SetColumnDefaults(DataTable table)
        {
        }

        /// <summary>
        ///     Routine to be called when the data is load from the database.
        /// </summary>
        /// <param name="table"></param>
        protected virtual void OnDataLoaded(DataTable table)
        {
        }

        /// <summary>
        ///     Routine to be called when data is saved successfully.
        /// </summary>
        protected virtual void OnDataSaved()
        {
        }

        /// <summary>
        ///     Method to hook into so users can add their tools options.
        /// </summary>
        protected virtual void CreateToolsDropDownButtons()
        {
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        protected virtual UserControl GetTopUserControl()
        {
            // The base returns null, which makes InitializeForm add no control above the grid.
            return null;
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        protected virtual UserControl GetBottomUserControl()
        {
            // The base returns null, so no control is added below the grid.
            return null;
        }

        /// <summary>
        ///     The function call where you should add your columns to the grid.
        /// </summary>
        public virtual void LoadColumns()
        {
        }

        /// <summary>
        ///     Notification of a preview clicked for an audit trail event
        /// </summary>
        /// <param name="auditRecord"></param>
        protected virtual void OnRecordAuditPreview(AuditRecord auditRecord)
        {
        }

        /// <summary>
        ///     Notification of an audit record being inserted. Return true to continue the insertion or return false to cancel
        ///     the save.
        /// </summary>
        /// <param name="auditRecord"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        protected virtual bool OnRecordAuditInserting(AuditRecord auditRecord, MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            // Returning false makes SaveData throw inside its try block, which rolls back the data
            // already written in the transaction.
            return true;
        }

        #endregion

        #region Non-Virtual Methods

        /// <summary>
        ///     Initializes the list control and the tools bar.
        /// </summary>
        protected void InitializeForm()
        {
            // Sets the window caption from the category; the label text was already set by the
            // CategoryName setter.
            Text = @"Edit " + StringTools.ToTitleCase(CategoryName) + @" List";

            // The grid asks GetReadOnlyCells about each cell, which lets the field lists decide
            // editability row by row.
            Grid.HandleGetReadOnly = GetReadOnlyCells;
            // The default prompt names the category, for example "Are you sure you wish to delete
            // this Color?". GetDeletionText may swap in a per-row prompt during DoDelete.
            Grid.DeletionDefaultText = @"Are you sure you wish to delete this " + CategoryName + "?";

            Grid.UseDataBindings = true;
            Grid.ValidateInput += gridList_ValidateInput;
            Grid.CellBeginEdit += gridList_CellBeginEdit;
            Grid.CellEndEdit += gridList_CellEndEdit;
            Grid.DeletingRow += gridList_DeletingRow;
            Grid.NewRowCanceled += gridList_NewRowCanceled;
            // Stored in the provider field; worker_DoWork looks up its own provider separately.
            provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInformation.DBType);

            // Runs the subclass's CreateToolsDropDownButtons and shows the Tools button only when
            // items were added.
            AddToolsButtons();

            _TopUserControl = GetTopUserControl();
            _BottomUserControl = GetBottomUserControl();

            if (_TopUserControl != null)
            {
                _TopUserControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                // Row 0 sits above the grid, which the designer places in row 1.
                tableLayoutPanel.Controls.Add(_TopUserControl, 0, 0);
            }

            if (_BottomUserControl != null)
            {
                _BottomUserControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                // Row 2 sits below the grid.
                tableLayoutPanel.Controls.Add(_BottomUserControl, 0, 2);
            }
        }

        /// <summary>
        ///     Slightly different from AddColumn in that it will not attempt to bind the column to the row field since it is
        ///     unbound to any fields in the table.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        public void AddUnboundColumn(string fieldName, string header)
        {
            // Not required, so also not read-only and not unique, with width 0 meaning fill.
            AddUnboundColumn(fieldName, header, false);
        }

        /// <summary>
        ///     Slightly different from AddColumn in that it will not attempt to bind the column to the row field since it is
        ///     unbound to any fields in the table.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        public void AddUnboundColumn(string fieldName, string header, bool required)
        {
            AddUnboundColumn(fieldName, header, required, false);
        }

        /// <summary>
        ///     Slightly different from AddColumn in that it will not attempt to bind the column to the row field since it is
        ///     unbound to any fields in the table.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        /// <param name="readOnly"></param>
        public void AddUnboundColumn(string fieldName, string header, bool required, bool readOnly)
        {
            // The required flag is passed again as the unique flag, so a required unbound column
            // is also checked for duplicate values.
            AddUnboundColumn(fieldName, header, required, readOnly, required);
        }

        /// <summary>
        ///     Slightly different from AddColumn in that it will not attempt to bind the column to the row field since it is
        ///     unbound to any fields in the table.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        /// <param name="readOnly"></param>
        /// <param name="unique"></param>
        public void AddUnboundColumn(string fieldName, string header, bool required, bool readOnly, bool unique)
        {
            AddUnboundColumn(fieldName, header, required, readOnly, unique, 0);
        }

        /// <summary>
        ///     Slightly different from AddColumn in that it will not attempt to bind the column to the row field since it is
        ///     unbound to any fields in the table.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        /// <param name="readOnly"></param>
        /// <param name="unique"></param>
        /// <param name="width"></param>
        public void AddUnboundColumn(string fieldName, string header, bool required, bool readOnly, bool unique, int width)
        {
            // bound is false, so the column gets no DataPropertyName and marks the form as having
            // unbound columns.
            AddColumn(fieldName, header, required, readOnly, unique, width, false);
        }

        /// <summary>
        ///     Adds a column to the grid.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        public void AddColumn(string fieldName, string header)
        {
            AddColumn(fieldName, header, false);
        }

        /// <summary>
        ///     Adds a column to the grid.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        public void AddColumn(string fieldName, string header, bool required)
        {
            AddColumn(fieldName, header, required, false);
        }

        /// <summary>
        ///     Adds a column to the grid.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        /// <param name="readOnly"></param>
        public void AddColumn(string fieldName, string header, bool required, bool readOnly)
        {
            // As with the unbound overloads, required doubles as unique; for example
            // AddColumn("code", "Code", true, false) makes "code" required and also unique.
            AddColumn(fieldName, header, required, readOnly, required, 0);
        }

        /// <summary>
        ///     Adds a column to the grid.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        /// <param name="readOnly"></param>
        /// <param name="unique"></param>
        public void AddColumn(string fieldName, string header, bool required, bool readOnly, bool unique)
        {
            AddColumn(fieldName, header, required, readOnly, unique, 0);
        }

        /// <summary>
        ///     Adds a column to the grid.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        /// <param name="readOnly"></param>
        /// <param name="unique"></param>
        /// <param name="width"></param>
        public void AddColumn(string fieldName, string header, bool required, bool readOnly, bool unique, int width)
        {
            // bound is true, so the column is tied to the table field with the same name.
            AddColumn(fieldName, header, required, readOnly, unique, width, true);
        }

        /// <summary>
        ///     Adds a column to the grid.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="header"></param>
        /// <param name="required"></param>
        /// <param name="readOnly"></param>
        /// <param name="unique"></param>
        /// <param name="width"></param>
        /// <param name="bound"></param>
        public void AddColumn(string fieldName, string header, bool required, bool readOnly, bool unique, int width, bool bound)
        {
            DataGridViewBTextBoxColumn objNewColumn = new DataGridViewBTextBoxColumn();
            // Sorting is turned off for every column this form creates.
            objNewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            objNewColumn.Name = fieldName;
            objNewColumn.HeaderText = header;

            // The index returned by Add is used below to set binding and width on the same column.
            int index = Grid.Columns.Add(objNewColumn);

            if (bound)
            {
                // Binding by DataPropertyName uses the field name as both the grid column name and
                // the table column name, which the field lists rely on.
                Grid.Columns[index].DataPropertyName = fieldName;
                boundColumns = true;
            }
            else
            {
                unboundColumns = true;
            }

            // A grid holding both bound and unbound columns is switched to VirtualMode; once set,
            // adding more columns never clears it.
            if (boundColumns && unboundColumns)
            {
                Grid.VirtualMode = true;
            }

            if (required)
            {
                listRequiredFields.Add(fieldName);
            }

            if (readOnly)
            {
                listReadOnlyFields.Add(fieldName);
            }

            if (unique)
            {
                listUniqueFields.Add(fieldName);
            }

            // A width of 0 means the column fills the leftover space; any other value, for example
            // 120, is a fixed pixel width.
            if (width == 0)
            {
                Grid.Columns[index].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else
            {
                Grid.Columns[index].Width = width;
            }
        }

        /// <summary>
        ///     This function allows a column to only be editable when the row is new (doesn't exist in table).
        /// </summary>
        /// <param name="columnName"></param>
        public void SetColumnOnlyEditableWhileNew(string columnName)
        {
            // Adding the name to the read-only list locks the column on existing rows, while
            // GetReadOnlyCells checks the editable-while-new rule first so Added rows stay
            // editable.
            listOnlyEditableWhileNew.Add(columnName);

            if (!listReadOnlyFields.Contains(columnName))
            {
                listReadOnlyFields.Add(columnName);
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="selectString"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        protected virtual DataSet LoadDataSetThread(string selectString, LanbeLia.Data.SqlClient.LorreviaConnection connection)
        {
            // Runs on the worker thread when loading is asynchronous, so overrides must not touch
            // controls.
            DataSet dSet = null;
            if (DataSetType == null)
            {
                dSet = new DataSet();
            }
            else
            {
                // Activator needs a public parameterless constructor on DataSetType; an instance
                // that is not a DataSet is dropped in favor of a plain DataSet.
                object obj = Activator.CreateInstance(DataSetType);
                if (obj is DataSet)
                {
                    dSet = obj as DataSet;
                }
                else
                {
                    dSet = new DataSet();
                }
            }
            LanbeLia.Data.SqlClient.LorreviaDataAdapter adap = new LanbeLia.Data.SqlClient.LorreviaDataAdapter(selectString, connection);

            // Maps the adapter's default result name "Table" to TableName, so the rest of the form
            // can find the result as dataSet.Tables[TableName].
            adap.TableMappings.Add("Table", TableName);
            adap.Fill(dSet);

            return dSet;
        }

        /// <summary>
        /// Called after the audit record is built and before any connection opens; returning false
        /// cancels the save without touching the database.
        /// </summary>
        protected virtual bool PreRecordSave()
        {
            return (true);
        }

        protected virtual void SaveData(MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            // Writes Grid.BoundDataTable keyed on Identifier inside the caller's transaction; the
            // row states are left for the caller to accept after commit.
            DataSetTools.SaveDataTableToDatabase(connection, transaction, Identifier, Grid.BoundDataTable, true);
        }

        protected virtual void InsertAuditRecord(MelveTor.Data.Auditing.AuditRecord auditRecord, MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            // Called only when the audit record has at least one detail.
            AuditManager.InsertAuditRecord(auditRecord, connection, transaction);
        }

        #endregion Virtual Methods

        #region Private Methods

        /// <summary>
        ///     Adds tools buttons using the CreateToolsDropDownButtons() method and, if any are added, enables the Tools button.
        /// </summary>
        private void AddToolsButtons()
        {
            CreateToolsDropDownButtons();

            // ShowTools is only ever turned on here, never off.
            if (tsbTools.DropDown.Items.Count > 0)
            {
                ShowTools = true;
            }
        }

        public virtual object GetAuditReferenceId()
        {
            // The base uses 1 as the audit reference id. It becomes the ReferenceId of saved audit
            // records and the reference the summary dialog shows.
            return 1;
        }

        /// <summary>
        ///     Shows the history audit summary form.
        /// </summary>
        protected virtual void ViewAuditTrailHistory()
        {
            TableInformation tableInfo = null;

            // Table information is optional; without it the dialog keeps its default display name.
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
            {
                tableInfo = ApplicationGlobal.TableInformationDictionary[TableName];
            }
            RecordAuditSummaryForm dlg = null;
            if (ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType != null)
            {
                // A configured dialog type must derive from RecordAuditSummaryForm and accept a
                // table name, reference id and connection information, otherwise activation or the
                // cast throws.
                dlg = (RecordAuditSummaryForm)Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.RecordAuditSummaryFormType, TableName, GetAuditReferenceId(), connectionInformation);
            }
            else
            {
                dlg = new RecordAuditSummaryForm(TableName, GetAuditReferenceId(), connectionInformation);
            }
            dlg.ShowDisplayOptionDropDown = ShowAuditDispalyOptionDropDown;

            if (tableInfo != null)
            {
                dlg.DisplayName = tableInfo.RecordTypeName;
            }

            if (FilterAuditRecordsBeforeDisplay != null)
            {
                dlg.FilterAuditRecordsBeforeDisplay = FilterAuditRecordsBeforeDisplay;
            }

            if (AuditReportToPrintDelegate != null)
            {
                dlg.AuditRecordToPrintDelegate = AuditReportToPrintDelegate;
            }

            dlg.ShowPrintButton = ShowAuditPrintButton;
            // Shown modally; the dialog is disposed as soon as it closes.
            dlg.ShowDialog();
            dlg.Dispose();
            dlg = null;
        }

        private void ViewAuditPreview()
        {
            // Builds the audit record from the pending row changes without saving anything, so the
            // preview matches what SaveData would record.
            AuditRecord auditRecord = GenerateAuditEntries();

            // Subclasses see the record before the preview dialog opens.
            OnRecordAuditPreview(auditRecord);

            TableInformation tableInfo = null;
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
            {
                tableInfo = ApplicationGlobal.TableInformationDictionary[TableName];
            }
            using (RecordAuditPreviewForm dlg = new RecordAuditPreviewForm(AuditTrailType.RecordAuditing, auditRecord))
            {
                if (tableInfo != null)
                {
                    dlg.DisplayName = tableInfo.RecordTypeName;
                }

                dlg.ShowActionColumn = true;
                dlg.ShowReferenceNumber = true;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        ///     Validates all fields made to be required on the form (via the AddColumn method) to ensure they are filled out.
        ///     Displays an error message (balloon) to the end user indicating exactly which field is lacking information.
        ///     Returns false if all required fields do not pass inspection and true if they do.
        /// </summary>
        protected bool ValidateRequiredFields()
        {
            foreach (DataGridViewRow row in Grid.Rows)
            {
                // Skips the grid's new-row placeholder, which has no data yet.
                if (row.Index != Grid.NewRowIndex)
                {
                    DataRow dataRow = Grid.DataRowFromGridIndex(row.Index);

                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // Cells the grid reports as read-only are never checked.
                        if (!cell.ReadOnly)
                        {
                            if (dataRow != null)
                            {
                                string fieldName = Grid.Columns[cell.ColumnIndex].Name;

                                // For existing rows, and for Added rows whose field is not
                                // editable-while-new, a field on the read-only list that the grid
                                // still shows editable and that is not being edited is skipped,
                                // even when it is required.
                                if (dataRow.RowState != DataRowState.Added || !IsOnlyEditableWhileNew(fieldName))
                                {
                                    if (!Grid.Columns[cell.ColumnIndex].ReadOnly && listReadOnlyFields.Contains(fieldName) && !cell.ReadOnly && !cell.IsInEditMode)
                                    {
                                        continue;
                                    }
                                }
                            }

                            if (listRequiredFields.Contains(Grid.Columns[cell.ColumnIndex].Name))
                            {
                                // Only string or DBNull values are tested; for example, a numeric
                                // 0 in a required column passes.
                                if (cell.Value is string || cell.Value == DBNull.Value)
                                {
                                    string result = cell.Value.GetString();
                                    if (string.IsNullOrEmpty(result.Trim()))
                                    {
                                        // Stops at the first blank required cell and points the
                                        // balloon at it, so the user fixes one field at a time.
                                        Grid.ShowGridErrorBalloon(cell.RowIndex, cell.ColumnIndex, "You must enter a value for this field.");
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        private void LoadListView(DataSet dataSet)
        {
            // A DataSet with no tables leaves the grid and its bindings unchanged.
            if (dataSet.Tables.Count == 0)
            {
                return;
            }
            Grid.UpdateDataBindings(dataSet.Tables[TableName]);

            // Unsubscribing before subscribing keeps each handler attached once even if the same
            // table object is bound again.
            dataSet.Tables[TableName].ColumnChanged -= GridSetupForm_ColumnChanged;
            dataSet.Tables[TableName].ColumnChanged += GridSetupForm_ColumnChanged;

            dataSet.Tables[TableName].RowDeleted -= GridSetupForm_RowDeleted;
            dataSet.Tables[TableName].RowDeleted += GridSetupForm_RowDeleted;

            dataSet.Tables[TableName].TableNewRow -= GridSetupForm_TableNewRow;
            dataSet.Tables[TableName].TableNewRow += GridSetupForm_TableNewRow;

            Grid.Select();
            if (Grid.Rows.Count > 0)
            {
                // Moves to the last row before CancelEdit so any edit the binding source opened is
                // dropped, then sets the same current cell again afterwards.
                Grid.CurrentCell = Grid.Rows[Grid.Rows.Count - 1].Cells[0];
            }

            Grid.BindingSource.CancelEdit();

            if (Grid.Rows.Count > 0)
            {
                Grid.CurrentCell = Grid.Rows[Grid.Rows.Count - 1].Cells[0];
            }

            Grid.Invalidate();
        }

        /// <summary>
        ///     Enables bButtonCancel and shows btnViewChanges if btnViewChanges is supposed to be visible.
        /// </summary>
        protected virtual void ShowSaveCancelButton()
        {
            // The Discard Changes button becomes usable as soon as a change event arrives; the
            // View changes link follows ShowAuditButton.
            bButtonCancel.Enabled = true;
            btnViewChanges.Visible = _ShowAuditButton;
        }

        /// <summary>
        ///     Disables bButtonCancel and hides btnViewChanges.
        /// </summary>
        protected virtual void HideSaveCancelButton()
        {
            // Called after a successful save or a discard, when nothing is pending.
            bButtonCancel.Enabled = false;
            btnViewChanges.Visible = false;
        }

        #region Worker Thread Members

        /// <summary>
        ///     Method to allow programmers to load their data either synchronously or asynchronously. If it is loaded
        ///     asynchronously, programmers must be very aware of their programming to avoid cross threading issues as well as
        ///     all problems that come with multithreaded programming.
        /// </summary>
        protected void LoadDataAsync()
        {
            // OnLoad and the Discard Changes handler both reload through this path.
            LoadData(true);
        }

        /// <summary>
        ///     Does the actual loading of the data on either another thread or the current thread. The function LoadDataAsync()
        ///     should almost always be called instead of this method unless absolutely neccessary.
        /// </summary>
        /// <param name="Async"></param>
        protected void LoadData(bool Async)
        {
            // With no columns there is nothing to bind to, so LoadColumns must add at least one
            // column before data loads.
            if (Grid.Columns.Count == 0)
            {
                return;
            }

            if (Async)
            {
                // The worker's completion handler binds the result, which keeps control updates
                // out of worker_DoWork.
                BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
                worker.DoWork += worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();
            }
            else
            {
                // The synchronous path calls the same two handlers directly with no error set, so
                // an exception from worker_DoWork reaches the caller instead of the error message
                // box.
                DoWorkEventArgs doWorkEA = new DoWorkEventArgs(null);
                worker_DoWork(this, doWorkEA);
                worker_RunWorkerCompleted(this, new RunWorkerCompletedEventArgs(doWorkEA.Result, null, doWorkEA.Cancel));
            }
        }

        #endregion Worker Thread Members

        private AuditRecord GenerateAuditEntries()
        {
            TableInformation tableInfo = null;
            // Without table information the record keeps only its header and no details, so
            // SaveData writes no audit entry.
            bool auditTableInformationExists = true;
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
            {
                tableInfo = ApplicationGlobal.TableInformationDictionary[TableName];
            }
            else
            {
                auditTableInformationExists = false;
            }

            AuditRecord ar = new AuditRecord();
            ar.ReferenceId = GetAuditReferenceId();
            ar.ReferenceTable = TableName;
            ar.UserName = ApplicationGlobal.User.Username;
            ar.ReferenceTable = TableName;
            ar.AuditType = AuditTypes.UpdateRecord;

            if (tableInfo != null)
            {
                // For example, a record type name of "Color" gives the description "Color
                // Modifications".
                ar.Description = tableInfo.RecordTypeName + " Modifications";
            }
            else
            {
                ar.Description = "Record Modifications";
            }

            if (!auditTableInformationExists)
            {
                return ar;
            }

            AuditControlFieldDisplayCacheHelper aa = new AuditControlFieldDisplayCacheHelper(tableInfo);
            // The cache is cleared before the grid's bound controls are added so that earlier
            // contents do not mix into this record.
            aa.ClearCache();

            DataTable dataTable = null;

            // The binding source may hold a DataTable directly or a DataSet plus a DataMember;
            // either way the table name labels each audit detail.
            if (Grid.BindingSource.DataSource is DataTable)
            {
                dataTable = Grid.BindingSource.DataSource as DataTable;
            }
            else if (Grid.BindingSource.DataSource is DataSet)
            {
                DataSet dataSet = Grid.BindingSource.DataSource as DataSet;
                if (dataSet.Tables.Contains(Grid.BindingSource.DataMember))
                {
                    dataTable = dataSet.Tables[Grid.BindingSource.DataMember];
                }
            }

            string controlPropertyTableName = string.Empty;
            if (dataTable != null)
            {
                controlPropertyTableName = dataTable.TableName;
            }

            aa.AddBoundControlsToCache(controlPropertyTableName, Grid.BindingSource);

            DataRowCollection dataRows = Grid.BoundDataTable.Rows;

            foreach (DataRow row in dataRows)
            {
                // Unchanged rows produce no details, so a save with no edits yields an empty
                // detail list.
                if (row.RowState != DataRowState.Unchanged)
                {
                    string primKeyField = DataSetTools.GetPrimaryKey(row);
                    object primKeyValue = null;

                    // Added rows have no Original version, so their key value stays null.
                    if (row.RowState != DataRowState.Added)
                    {
                        primKeyValue = row[primKeyField, DataRowVersion.Original];
                    }

                    if (row.RowState == DataRowState.Deleted)
                    {
                        aa.FillAuditReferenceFields(ar, row);
                        // A deleted row gives one detail using the first grid column's original
                        // value; for example, first column "name" holding "Blue" in category
                        // "Color" records "Color Deleted" with old value "Blue" and an empty new
                        // value.
                        ar.Details.Add(new AuditDetailItem(primKeyValue, controlPropertyTableName, Columns[0].DataPropertyName, CategoryName + " Deleted", DataTools.ToType<string>(row[Columns[0].DataPropertyName, DataRowVersion.Original]), string.Empty, AuditTypes.DeleteRecord));
                    }
                    else
                    {
                        aa.AddAuditRecordDetailItems(row, ar, primKeyValue, true);
                    }
                }
            }
            return ar;
        }

        private bool IsOnlyEditableWhileNew(string columnName)
        {
            // Compared ignoring case, so "Code" matches "code".
            return listOnlyEditableWhileNew.Exists(name => string.Equals(name, columnName, StringComparison.InvariantCultureIgnoreCase));
        }

        #endregion Private Methods

        #region Overridden Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer the form shows its layout only, with no database access.
            if (DesignMode)
            {
                return;
            }

            InitializeForm();

            // Columns must exist before loading, because LoadData returns early when the grid has
            // none.
            LoadColumns();

            //worker should be the last function called on load.
            LoadDataAsync();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Outside add mode, while Discard Changes is visible and close was not flagged, the
            // form validates and saves. If either step fails, DialogResult is set to None and the
            // method returns without calling base.OnClosing.
            if (!InitialAddMode && bButtonCancel.Visible && !clickedClose && (!ValidateRequiredFields() || !SaveData()))
            {
                DialogResult = DialogResult.None;
                return;
            }

            base.OnClosing(e);


            // In add mode the kept row, which may be null when nothing was saved, is passed to the
            // table information's Update.
            if (InitialAddMode && ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
            {
                var ti = ApplicationGlobal.TableInformationDictionary[TableName];
                ti.Update(initialAddRow);
            }
        }

        #endregion Overridden Methods

        #endregion

        #region Toolbar Events and Functions

        #region Event Handlers

        private void tsbAudit_Click(object sender, EventArgs e)
        {
            ViewAuditTrailHistory();
        }

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            DoAdd();
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            DoDelete();
        }

        private void tsbTools_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            OnToolsClick(sender, e);
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // Asks only while the Save button is visible. Answering No prints without saving, and
            // a failed save stops the print.
            if (bButtonSave.Visible)
            {
                var result = BMessageBox.Show("Would you like to save the current changes before printing the report?", "Print Report", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    bool response = Save();
                    if (!response)
                    {
                        return;
                    }
                }
            }
            OnPrintClick();
        }

        #endregion Event Handlers

        /// <summary>
        ///     Calls Grid.EditNewRow if the user is allowed to add rows.
        /// </summary>
        public virtual bool DoAdd()
        {
            // Returns false without action when the grid does not allow adding rows.
            if (!Grid.AllowUserToAddRows) return false;
            Grid.EditNewRow();
            return true;
        }

        protected virtual bool CanDeleteRow()
        {
            // The checks run in order: grid permission, a real selection, then the
            // AllowItemDeletion hook.
            if (!Grid.AllowUserToDeleteRows) return false;

            if (Grid.SelectedGridRowIndex < 0 || Grid.NewRowStringSelected)
            {
                const string error = "You must select an item to delete.";
                const string title = "Error";
                var b = BalloonTip.GetBallonTip();
                // The balloon is anchored to the Delete button, since the Delete key also arrives
                // here.
                b.Format(tsbDelete, BalloonTipType.MessageBalloon, title, error, BalloonAlignment.TopLeft, BalloonTipIcon.Error);
                b.Show();
                return false;
            }

            if (!AllowItemDeletion())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        protected virtual bool DoDelete()
        {
            if (!CanDeleteRow())
            {
                return false;
            }

            // The per-row prompt is set only for this deletion, and the previous text is restored
            // afterwards so the next delete starts from the default again.
            string defaultText = Grid.DeletionDefaultText;
            Grid.DeletionDefaultText = GetDeletionText(Grid.SelectedDataRow);

            Grid.DeleteRow(Grid.SelectedGridRowIndex);
            Grid.DeletionDefaultText = defaultText;
            return true;
        }

        protected virtual bool AllowItemDeletion()
        {
            return true;
        }

        protected virtual string GetDeletionText(DataRow row)
        {
            string question = Grid.DeletionDefaultText;

            // With no required fields, the category-based default prompt is kept.
            if (listRequiredFields.Count > 0)
            {
                string fieldName = listRequiredFields[0];

                // Prefers the first required field that is also read-only, compared ignoring case;
                // otherwise it uses the first required field. For example, required [name, code]
                // with read-only [CODE] picks "code".
                if (listReadOnlyFields.Count > 0)
                {
                    foreach (string field in listRequiredFields)
                    {
                        bool isReadOnly = false;
                        foreach (string rofld in listReadOnlyFields)
                        {
                            if (field.ToLower() == rofld.ToLower())
                            {
                                fieldName = field;
                                isReadOnly = true;
                                break;
                            }
                        }
                        if (isReadOnly)
                        {
                            break;
                        }
                    }
                }

                // For example, code "A1" gives "Are you sure you wish to delete item 'A1'?"; a
                // field missing from the table keeps the default prompt.
                if (row.Table.Columns.Contains(fieldName))
                {
                    question = "Are you sure you wish to delete item '" + row[fieldName] + "'?";
                }
            }
            return (question);
        }

        protected virtual void OnToolsClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // The base only reads the clicked item's name; subclasses override this to act on
            // their own tools items.
            string name = e.ClickedItem.Name;
        }

        #endregion Toolbar Module

        #region Save/Cancel Button Events and Functions

        #region Function Implementations

        /// <summary>
        /// The base prints nothing; tsbPrint_Click calls this after the optional save.
        /// </summary>
        protected virtual void OnPrintClick()
        {
        }

        private void bButtonCancel_Click(object sender, EventArgs e)
        {
            // After the user confirms, the buttons are hidden and the data is reloaded from the
            // database, which replaces the bound table and its pending changes.
            if (OnCancelClicked())
            {
                HideSaveCancelButton();
                LoadDataAsync();
            }
        }

        private void bButtonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private bool SaveData()
        {
            // With no bound table there is nothing to write, so the save counts as successful.
            if (Grid.BoundDataTable == null)
            {
                return true;
            }

            // The audit record must be built before AcceptChanges below, because it reads each
            // row's RowState and Original values.
            AuditRecord auditRecord = GenerateAuditEntries();

            if (!PreRecordSave())
            {
                return false;
            }

            using (MelveTor.Data.SqlClient.LorreviaConnection connection = new MelveTor.Data.SqlClient.LorreviaConnection(connectionInformation))
            {
                connection.Open();

                // The data and the audit entries share one transaction, so both are committed or
                // neither is.
                IDbTransaction transaction = connection.BeginTransaction();

                try
                {
                    SaveData(connection, transaction);

                    if (!OnRecordAuditInserting(auditRecord, connection, transaction))
                    {
                        // Turns a false from the hook into the rollback path below.
                        throw new Exception("Error saving audit entries.");
                    }

                    if (auditRecord.Details.Count > 0)
                    {
                        InsertAuditRecord(auditRecord, connection, transaction);
                    }

                    transaction.Commit();

                    // Row states are accepted only after commit, so a failed save keeps every
                    // pending change for another try.
                    Grid.BoundDataTable.AcceptChanges();

                    OnDataSaved();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // Any failure during the write or the audit insert rolls back and reports
                    // details, and the method returns false.
                    BMessageBoxWithDetails.Show("Error Saving Data", "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }

            return true;
        }

        private void bButtonClose_Click(object sender, EventArgs e)
        {
            OnCloseClick();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// </summary>
        protected virtual void OnCloseClick()
        {
            // Sets OK before Close so a caller using ShowDialog sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        public virtual bool OnCancelClicked()
        {
            // Answering No keeps the pending changes; Yes lets the caller discard them.
            if (DialogResult.No == BMessageBox.Show("Are you sure you wish to cancel and lose your changes?", "Confirm Cancellation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }
            return true;
        }

        public virtual bool OnSaveClicked()
        {
            // Overrides can return false to stop Save before validation.
            return true;
        }

        #endregion

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Save runs the hook, then required-field validation, then SaveData, and stops at the
            // first step that fails.
            if (OnSaveClicked())
            {
                if (!ValidateRequiredFields())
                {
                    return false;
                }

                DataTable addedDataTable = null;
                if (InitialAddMode)
                {
                    // The Added rows are copied before SaveData, because the AcceptChanges after
                    // commit leaves no rows in the Added state.
                    addedDataTable = Grid.BoundDataTable.GetChanges(DataRowState.Added);
                }

                if (SaveData())
                {
                    if (InitialAddMode)
                    {
                        if (addedDataTable != null && addedDataTable.Rows.Count > 0)
                        {
                            // Only the first added row is kept, which suits add mode's single new
                            // record.
                            initialAddRow = addedDataTable.Rows[0];
                        }

                        // In add mode a successful save sets DialogResult to OK; otherwise only
                        // the Save and Cancel controls are hidden.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        HideSaveCancelButton();
                    }
                    return true;
                }
            }
            return false;
        }

        #endregion Save/Cancel Button Events and Functions

        #region Grid Events

        protected virtual void GetReadOnlyCells(DataGridView grid, int rowIndex, int columnIndex, ref bool readOnly, out bool handled)
        {
            handled = false;
            // Negative indexes and indexes at or past NewRowIndex, including the new-row
            // placeholder, are left to the grid's default.
            if (rowIndex < 0 || rowIndex >= Grid.NewRowIndex)
            {
                return;
            }

            DataGridViewColumn column = Grid.Columns[columnIndex];
            DataRow dataRow = Grid.DataRowFromGridIndex(rowIndex);
            if (dataRow == null)
            {
                return;
            }

            // This rule is checked first, so an Added row can edit an editable-while-new column
            // even though the column is also on the read-only list.
            if (dataRow.RowState == DataRowState.Added && IsOnlyEditableWhileNew(column.Name))
            {
                handled = true;
                readOnly = false;
                return;
            }

            // Read-only fields lock existing rows only while the cell is not already in edit mode.
            if (listReadOnlyFields.Contains(column.Name) && rowIndex != Grid.NewRowIndex && !Grid.Rows[rowIndex].Cells[columnIndex].IsInEditMode)
            {
                handled = true;
                readOnly = true;
            }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Marking the key handled keeps the grid from running its own delete for the same
                // key press.
                e.Handled = true;
                DoDelete();
            }
        }

        private void gridList_DeletingRow(int dataRowIndex, int gridRowIndex, ref bool handled, ref bool supressconfirmation, ref bool cancel)
        {
            // Deletions the grid starts itself pass through the same checks. Failing ones are
            // cancelled silently, since CanDeleteRow has already shown its balloon.
            if (!CanDeleteRow())
            {
                handled = true;
                supressconfirmation = true;
                cancel = true;
            }
        }

        private void gridList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Restores the toolbar that CellBeginEdit disabled.
            ToolBar.Enabled = true;
            Grid.Invalidate();
        }

        private void gridList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // When editing starts on the new-row placeholder, every cell in that row is unlocked
            // so a new record can be filled in.
            if (Grid.NewRowStringSelected)
            {
                foreach (DataGridViewColumn col in Grid.Columns)
                {
                    Grid.CurrentRow.Cells[col.Name].ReadOnly = false;
                }
            }
            // The toolbar stays disabled while a cell is being edited, so Add, Delete, Print and
            // Audit cannot run mid-edit.
            ToolBar.Enabled = false;
        }

        private void gridList_NewRowCanceled(object sender, EventArgs e)
        {
            if (InitialAddMode)
            {
                // In add mode, abandoning the new row ends the dialog with Cancel.
                DialogResult = DialogResult.Cancel;
            }
        }

        private void btnViewChanges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ViewAuditPreview();
        }

        private void GridSetupForm_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // A deletion is a pending change, so the Discard Changes button and the View changes
            // link become available.
            ShowSaveCancelButton();

            e.Row.EndEdit();
        }

        private void GridSetupForm_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Changes to Guid columns do not count as user edits; for example, the Guid key set in
            // GridSetupForm_TableNewRow does not show the buttons.
            if (e.Column.DataType == typeof(Guid))
            {
                return;
            }

            ShowSaveCancelButton();

            // EditMode is saved and restored around EndEdit so that committing the row edit leaves
            // it unchanged.
            var priorEditMode = EditMode;
            e.Row.EndEdit();
            EditMode = priorEditMode;
        }

        #endregion Grid Events

        #region Background Worker Implementation

        private void gridList_ValidateInput(string columnName, DataRow row, object proposedValue, int gridRowIndex, bool displayErrorMessage, ref bool cancel, ref string errorMessage)
        {
            // External ValidateInput handlers run first, and their cancel flag and message feed
            // the built-in checks below.
            if (ValidateInput != null)
            {
                ValidateInput(columnName, row, proposedValue, gridRowIndex, displayErrorMessage, ref cancel, ref errorMessage);
            }

            if (listRequiredFields.Contains(columnName) && !cancel)
            {
                // The built-in checks run only when there is no message yet or only the standard
                // escape hint, so a handler's own message is not overwritten.
                if (string.IsNullOrEmpty(errorMessage) || errorMessage.ToLower() == "Press the escape key to cancel changes.".ToLower())
                {
                    string result = proposedValue.GetString();
                    if (string.IsNullOrEmpty(result.Trim()))
                    {
                        cancel = true;
                        errorMessage = @"You must enter a value. Press the escape key to cancel.";
                    }
                }
            }

            if (listUniqueFields.Contains(columnName) && !cancel)
            {
                if (string.IsNullOrEmpty(errorMessage) || errorMessage.ToLower() == "Press the escape key to cancel changes.".ToLower())
                {
                    string result = proposedValue.GetString();
                    // Quotes are doubled for the RowFilter literal; for example O'Neil becomes
                    // 'O''Neil'.
                    result = result.Replace("'", "''");

                    DataView dv = new DataView(Grid.BoundDataTable);
                    string filter = columnName + " = '" + result + "'";
                    dv.RowFilter = filter;

                    if (dv.Count > 0)
                    {
                        IEnumerator enmtr = dv.GetEnumerator();
                        while (enmtr != null && enmtr.MoveNext())
                        {
                            DataRowView dvrv = (DataRowView)enmtr.Current;
                            // The row being edited is ignored, so re-entering a row's own value is
                            // not a duplicate; the first other matching row cancels the edit.
                            if (dvrv != null && !ReferenceEquals(dvrv.Row, row))
                            {
                                cancel = true;
                                if (!string.IsNullOrEmpty(errorMessage))
                                {
                                    // An existing message is kept under the duplicate warning.
                                    errorMessage = "The value you have entered is already in use.\n" + errorMessage;
                                }
                                else
                                {
                                    errorMessage = "The value you have entered is already in use.";
                                }
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Load errors are reported and nothing is bound.
            if (e.Error != null)
            {
                BMessageBoxWithDetails.Show("Error Loading Data", "Error", e.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // worker_DoWork returns the loaded DataSet and the schema table in that order.
            object[] output = (object[])e.Result;

            DataSet dataSet = (DataSet)output[0];
            DataTable schemaTable = (DataTable)output[1];

            // Subclass defaults are applied before the schema defaults below, so a non-null schema
            // default replaces them on columns present in both.
            SetColumnDefaults(dataSet.Tables.Count > 0 ? dataSet.Tables[TableName] : null);

            if (ApplyColumnSchema)
            {
                Grid.UpdateColumnsFromSchema(schemaTable, true, true);
            }

            for (int i = 0; i < Columns.Count; i++)
            {
                DataGridViewColumn column = Columns[i];
                DataColumn schemaColumn = null;
                if (schemaTable.Columns.Contains(column.Name))
                {
                    schemaColumn = schemaTable.Columns[column.Name];
                }

                // Only columns that appear in the grid, in the schema and in the loaded table, and
                // that have a real schema default, are copied.
                if (schemaColumn != null &&
                    schemaColumn.DefaultValue != DBNull.Value &&
                    dataSet.Tables[TableName] != null &&
                    dataSet.Tables[TableName].Columns.Contains(schemaColumn.ColumnName)
                    )
                {
                    dataSet.Tables[TableName].Columns[schemaColumn.ColumnName].DefaultValue = schemaColumn.DefaultValue;
                }
            }

            // The table is bound first, then OnDataLoaded runs, then add mode opens a new row, so
            // each hook sees the data already in the grid.
            LoadListView(dataSet);
            OnDataLoaded(dataSet.Tables.Count > 0 ? dataSet.Tables[TableName] : null);

            if (_InitialAddMode)
            {
                DoAdd();
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInformation.DBType);

            string whereClause = string.Empty;
            if (!string.IsNullOrEmpty(WhereClause))
            {
                whereClause = string.Format(" WHERE {0}", WhereClause);
            }

            string orderByClause = string.Empty;
            if (!string.IsNullOrEmpty(OrderByClause))
            {
                orderByClause = string.Format(" ORDER BY {0}", OrderByClause);
            }

            // For example, TableName "colors", WhereClause "active = 1" and OrderByClause "name"
            // give "SELECT * FROM colors  WHERE active = 1  ORDER BY name".
            string select = string.Format("SELECT * FROM {0} {1} {2}", TableName, whereClause, orderByClause);

            DataSet dataSet = null;

            // The connection is opened and closed on the worker thread, and is disposed before the
            // table is adjusted.
            using (LanbeLia.Data.SqlClient.LorreviaConnection connection = new LanbeLia.Data.SqlClient.LorreviaConnection(connectionInformation.ConnectionString))
            {
                connection.Open();
                dataSet = LoadDataSetThread(select, connection);
            }

            if (dataSet == null)
            {
                return;
            }

            // Non-Guid keys become unique auto-increment columns seeded and stepped by -1, so
            // added rows get -1, -2, -3 and so on until they are saved.
            dataSet.Tables[TableName].Columns[Identifier].Unique = true;
            if (dataSet.Tables[TableName].Columns[Identifier].DataType != typeof(Guid))
            {
                dataSet.Tables[TableName].Columns[Identifier].DefaultValue = DBNull.Value;
                dataSet.Tables[TableName].Columns[Identifier].AutoIncrement = true;
                dataSet.Tables[TableName].Columns[Identifier].AutoIncrementStep = -1;
                dataSet.Tables[TableName].Columns[Identifier].AutoIncrementSeed = -1;
            }

            // A primary key is set on Identifier only when the table has none or has a composite
            // key.
            if (dataSet.Tables[TableName].PrimaryKey == null || dataSet.Tables[TableName].PrimaryKey.Length != 1)
            {
                dataSet.Tables[TableName].PrimaryKey = new[] { dataSet.Tables[TableName].Columns[Identifier] };
            }

            // The schema table later supplies column layout and default values in
            // worker_RunWorkerCompleted.
            DataTable schemaTable = DatabaseFormLinker.GetTableSchema(TableName);

            e.Result = new object[] { dataSet, schemaTable };
        }

        private void GridSetupForm_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DataTable dt = sender as DataTable;
            // Guid keys do not auto-increment, so each new row gets a fresh Guid here.
            if (dt.Columns[Identifier].DataType == typeof(Guid))
            {
                e.Row[Identifier] = Guid.NewGuid();
            }
        }



        #endregion Background Worker Implementation

        #region Designer Code

        #region Member Variables and Constructor(s)
        /// <summary>
        /// Designer component container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public ToolStripButton tsbAdd;
        public ToolStripButton tsbDelete;
        public ToolStripSeparator tsSeparator2;
        public ToolStripButton tsbPrint;
        public BToolStripDropDownButton tsbTools;
        public ToolStrip ToolBar;
        public BPanel panelTitle;
        public BLabel labelTitleString;
        public BTableLayoutPanel tableLayoutPanel;
        public ToolStripSeparator toolStripSeparator1;
        public ToolStripButton tsbAudit;
        public BPanel panel1;
        public LanbeLia.Controls.BevelLine bevelLine1;
        public BFlowLayoutPanel bFlowLayoutPanel1;
        public BButton bButtonCancel;
        public BButton bButtonClose;
        public BButton bButtonSave;
        public BLinkLabel btnViewChanges;
        public BDataGridViewEdit gridList;
        private BPanel bPanel1;
        /// <summary>
        /// Raised first by gridList_ValidateInput, before the required and unique checks run.
        /// </summary>
        public event ValidateInputEvent ValidateInput;

        #endregion

        #region Private Methods

        /// <summary>
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose, then lets the base release the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new LanbeLia.Controls.Common.BPanel();
            this.bFlowLayoutPanel1 = new LanbeLia.Controls.Common.BFlowLayoutPanel();
            this.bButtonClose = new LanbeLia.Controls.Common.BButton();
            this.bButtonCancel = new LanbeLia.Controls.Common.BButton();
            this.bButtonSave = new LanbeLia.Controls.Common.BButton();
            this.btnViewChanges = new LanbeLia.Controls.Common.BLinkLabel();
            this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAudit = new System.Windows.Forms.ToolStripButton();
            this.tsbTools = new LanbeLia.Controls.Common.BToolStripDropDownButton();
            this.panelTitle = new LanbeLia.Controls.Common.BPanel();
            this.labelTitleString = new LanbeLia.Controls.Common.BLabel();
            this.tableLayoutPanel = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.gridList = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.panel1.SuspendLayout();
            this.bFlowLayoutPanel1.SuspendLayout();
            this.bPanel1.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel1.Controls.Add(this.bFlowLayoutPanel1);
            this.panel1.Controls.Add(this.bPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 344);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(578, 49);
            this.panel1.TabIndex = 2;
            // 
            // bFlowLayoutPanel1
            // 
            this.bFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bFlowLayoutPanel1.Controls.Add(this.bButtonClose);
            this.bFlowLayoutPanel1.Controls.Add(this.bButtonCancel);
            this.bFlowLayoutPanel1.Controls.Add(this.bButtonSave);
            this.bFlowLayoutPanel1.Controls.Add(this.btnViewChanges);
            this.bFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.bFlowLayoutPanel1.Location = new System.Drawing.Point(204, 10);
            this.bFlowLayoutPanel1.Name = "bFlowLayoutPanel1";
            this.bFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(5, 2, 2, 5);
            this.bFlowLayoutPanel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.bFlowLayoutPanel1.Size = new System.Drawing.Size(374, 39);
            this.bFlowLayoutPanel1.TabIndex = 12;
            // 
            // bButtonClose
            // 
            this.bButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bButtonClose.AutoSize = true;
            this.bButtonClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButtonClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButtonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButtonClose.ForeColor = System.Drawing.Color.Black;
            this.bButtonClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButtonClose.Location = new System.Drawing.Point(289, 5);
            this.bButtonClose.Name = "bButtonClose";
            this.bButtonClose.ReadOnly = false;
            this.bButtonClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.bButtonClose.Size = new System.Drawing.Size(75, 23);
            this.bButtonClose.TabIndex = 8;
            this.bButtonClose.Text = "&Close";
            this.bButtonClose.UseVisualStyleBackColor = false;
            this.bButtonClose.Click += new System.EventHandler(this.bButtonClose_Click);
            // 
            // bButtonCancel
            // 
            this.bButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bButtonCancel.AutoSize = true;
            this.bButtonCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButtonCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButtonCancel.Enabled = false;
            this.bButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButtonCancel.ForeColor = System.Drawing.Color.Black;
            this.bButtonCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButtonCancel.Location = new System.Drawing.Point(185, 5);
            this.bButtonCancel.Name = "bButtonCancel";
            this.bButtonCancel.ReadOnly = false;
            this.bButtonCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.bButtonCancel.Size = new System.Drawing.Size(98, 23);
            this.bButtonCancel.TabIndex = 9;
            this.bButtonCancel.Text = "&Discard Changes";
            this.bButtonCancel.UseVisualStyleBackColor = false;
            this.bButtonCancel.Click += new System.EventHandler(this.bButtonCancel_Click);
            // 
            // bButtonSave
            // 
            this.bButtonSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bButtonSave.AutoSize = true;
            this.bButtonSave.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButtonSave.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButtonSave.Enabled = false;
            this.bButtonSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButtonSave.ForeColor = System.Drawing.Color.Black;
            this.bButtonSave.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButtonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButtonSave.Location = new System.Drawing.Point(104, 5);
            this.bButtonSave.Name = "bButtonSave";
            this.bButtonSave.ReadOnly = false;
            this.bButtonSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.bButtonSave.Size = new System.Drawing.Size(75, 23);
            this.bButtonSave.TabIndex = 7;
            this.bButtonSave.Text = "&Save";
            this.bButtonSave.UseVisualStyleBackColor = false;
            this.bButtonSave.Visible = false;
            this.bButtonSave.Click += new System.EventHandler(this.bButtonSave_Click);
            // 
            // btnViewChanges
            // 
            this.btnViewChanges.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.btnViewChanges.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnViewChanges.AutoSize = true;
            this.btnViewChanges.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.btnViewChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewChanges.ForeColor = System.Drawing.Color.Blue;
            this.btnViewChanges.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnViewChanges.LinkColor = System.Drawing.Color.Green;
            this.btnViewChanges.Location = new System.Drawing.Point(14, 10);
            this.btnViewChanges.Name = "btnViewChanges";
            this.btnViewChanges.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnViewChanges.Size = new System.Drawing.Size(84, 13);
            this.btnViewChanges.TabIndex = 11;
            this.btnViewChanges.TabStop = true;
            this.btnViewChanges.Text = "&View changes...";
            this.btnViewChanges.Visible = false;
            this.btnViewChanges.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnViewChanges_LinkClicked);
            // 
            // bPanel1
            // 
            this.bPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bPanel1.Controls.Add(this.bevelLine1);
            this.bPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bPanel1.Location = new System.Drawing.Point(0, 0);
            this.bPanel1.Name = "bPanel1";
            this.bPanel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.bPanel1.Size = new System.Drawing.Size(578, 10);
            this.bPanel1.TabIndex = 13;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(11, 4);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(556, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // ToolBar
            // 
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbDelete,
            this.tsSeparator2,
            this.tsbPrint,
            this.toolStripSeparator1,
            this.tsbAudit,
            this.tsbTools});
            this.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(578, 25);
            this.ToolBar.TabIndex = 3;
            this.ToolBar.Text = "toolStrip1";
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = global::LanbeLia.ToolBarImages.AddRecord;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(49, 22);
            this.tsbAdd.Text = "&Add";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = global::LanbeLia.ToolBarImages.DeleteRecord;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(60, 22);
            this.tsbDelete.Text = "&Delete";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tsSeparator2
            // 
            this.tsSeparator2.Name = "tsSeparator2";
            this.tsSeparator2.Size = new System.Drawing.Size(6, 25);
            this.tsSeparator2.Visible = false;
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::LanbeLia.ToolBarImages.print_16x16;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(23, 22);
            this.tsbPrint.Text = "&Print";
            this.tsbPrint.Visible = false;
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAudit
            // 
            this.tsbAudit.Image = global::LanbeLia.ToolBarImages.audit_16x16;
            this.tsbAudit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAudit.Name = "tsbAudit";
            this.tsbAudit.Size = new System.Drawing.Size(56, 22);
            this.tsbAudit.Text = "A&udit";
            this.tsbAudit.Click += new System.EventHandler(this.tsbAudit_Click);
            // 
            // tsbTools
            // 
            this.tsbTools.Image = global::LanbeLia.ToolBarImages.tools_16x16;
            this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new System.Drawing.Size(65, 22);
            this.tsbTools.Text = "&Tools";
            this.tsbTools.Visible = false;
            this.tsbTools.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsbTools_DropDownItemClicked);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelTitle.Controls.Add(this.labelTitleString);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 25);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.panelTitle.Size = new System.Drawing.Size(578, 19);
            this.panelTitle.TabIndex = 5;
            // 
            // labelTitleString
            // 
            this.labelTitleString.AutoSize = true;
            this.labelTitleString.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelTitleString.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelTitleString.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitleString.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTitleString.Location = new System.Drawing.Point(11, 5);
            this.labelTitleString.Name = "labelTitleString";
            this.labelTitleString.Size = new System.Drawing.Size(146, 13);
            this.labelTitleString.TabIndex = 1;
            this.labelTitleString.Text = "Setup <item> list below.";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.gridList, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 44);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(578, 300);
            this.tableLayoutPanel.TabIndex = 6;
            // 
            // gridList
            // 
            this.gridList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridList.BackgroundColor = System.Drawing.Color.Silver;
            this.gridList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridList.DeletionDefaultText = "Are you sure you wish to delete this item?";
            this.gridList.EnableHeadersVisualStyles = false;
            this.gridList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridList.GridColor = System.Drawing.Color.Silver;
            this.gridList.Location = new System.Drawing.Point(11, 11);
            this.gridList.MultiSelect = false;
            this.gridList.Name = "gridList";
            this.gridList.NewRowText = "item";
            this.gridList.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridList.ShowDialogAsModal = true;
            this.gridList.Size = new System.Drawing.Size(556, 278);
            this.gridList.TabIndex = 1;
            // 
            // GridSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(578, 393);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.panel1);
            this.Name = "GridSetupForm";
            this.Text = "List Setup";
            this.panel1.ResumeLayout(false);
            this.bFlowLayoutPanel1.ResumeLayout(false);
            this.bFlowLayoutPanel1.PerformLayout();
            this.bPanel1.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
