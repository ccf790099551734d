using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Controls;
using LanbeLia.Settings;
using MelveTor.TableViewInformation;
using LanbeLia.UserInterface;
using System.ComponentModel;
using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.Security;

namespace LanbeLia.Dialog.Common
{
    /// <summary>
    /// The results dialog for a search, widely used in BRALANOR in all forms that require search functionality. Has a table
    /// that may have actions available - edit, setup config, etc - depending on if we allow index change/record editing
    /// on the table.
    /// </summary>
    public class SearchResultsDialog : BRALANORForm
    {
        /// <summary>
        /// The table view information for the table we are displaying
        /// </summary>
        public TableViewInformationBase TableViewInformationObject
        {
            get
            {
                return tableViewInformationObject;
            }
        }

        /// <summary>
        /// This is used by the TableView in this SearchResultsDialog to determine the set of indexes usable to search data from the TableView.
        /// </summary>
        public virtual string CurrentLookupValue
        {
            get { return _CurrentLookupValue; }
            set
            {
                if (_CurrentLookupValue == value)
                    return;

                _CurrentLookupValue = value;
            }
        }
        /// <summary>
        /// Pass through to the TableView that indicates whether or not the last sort index we were using should be used
        /// for lookups instead of the DeafultLookupIndex in the TableViewInformation class.
        /// </summary>
        public bool UseLastSortIndexForLookup
        {
            get
            {
                if (tableView != null)
                {
                    return tableView.UseLastSortIndexForLookup;
                }
                else
                    return _UseLastSortIndexForLookup;
            }
            set
            {
                // The backing field is always updated as well, so the value survives until the
                // table is created and is reapplied in AddTableToPanel.
                if (tableView != null)
                {
                    tableView.UseLastSortIndexForLookup = value;
                }

                _UseLastSortIndexForLookup = value;
            }
        }
        /// <summary>
        /// Determines if the edit button has been clicked in this window, and that thus all open Dialogs from the previous search should be closed
        /// </summary>
        public bool EditRequestClicked
        {
            get { return _EditRequestClicked; }
        }

        /// <summary>
        /// Allows us to pass in a search at creation time into this search result
        /// </summary>
        protected string searchIndexColumn;
        /// <summary>
        /// Determines whether or not the table has been issued an initial loading progress bar
        /// </summary>
        protected bool showProgressBarOnLoad;
        /// <summary>
        /// The value of the sort column corresponding to the column view information of the column it is based off of. 
        /// </summary>
        protected object selectedSortObjectValue;
        /// <summary>
        /// Determines whether the table view is added when the dialog loads instead of at construction
        /// </summary>
        private bool delayLoadTableView;
        /// <summary>
        /// The table that we are creating a search on
        /// </summary>
        protected MelveTor.TableViewInformation.TableViewInformationBase tableViewInformationObject;
        /// <summary>
        /// Pass through to the TableView that gives the current index that it should use to determine records to display.
        /// </summary>
        protected string _CurrentLookupValue;
        private bool _UseLastSortIndexForLookup;

        /// <summary>
        /// The results table that displays in this dialog
        /// </summary>
        protected TableView tableView;
        /// <summary>
        /// Determines if the edit button has been clicked in this window, and that thus all open Dialogs from the previous search should be closed
        /// </summary>
        private bool _EditRequestClicked;
        /// <summary>
        /// Event that is fired when the user requests that an edit be made to a record in this window.
        /// </summary>
        public event EditRecordRequest EditRecordRequested;

        private DataSet _DataSet = null;
        /// <summary>
        /// Stores a reference (if present) to the dataset we are to work off of in this Dialog
        /// </summary>
        public DataSet DataSet
        {
            get { return _DataSet; }
            set
            {
                if (_DataSet == value)
                    return;

                this._DataSet = value;
            }
        }

        private DataRow _SelectedDataRow;
        /// <summary>
        /// The selected DataRow we currently have
        /// </summary>
        public DataRow SelectedDataRow
        {
            get { return _SelectedDataRow; }
            set
            {
                if (_SelectedDataRow == value)
                    return;

                this._SelectedDataRow = value;
            }
        }

        /// <summary>
        /// determine if the ability to clear a value should be displayed 
        /// </summary>
        public bool ShowClearRecordsButton
        {
            get
            {
                return btnClear.Visible;
            }
            set
            {
                btnClear.Visible = value;
                if (btnClear.Visible)
                {
                    // 140 is the clear button's designer X (13) plus its width (121) plus a 6 px
                    // gap. 13 puts the link in the clear button's place. These are fixed positions
                    // that ignore the edit button, so setting this after UseRecordEditing replaces
                    // the link position computed there.
                    llResetColumns.Location = new Point(140, llResetColumns.Location.Y);
                }
                else
                {
                    llResetColumns.Location = new Point(13, llResetColumns.Location.Y);
                }
            }
        }

        private bool _UseRecordEditing = false;
        /// <summary>
        /// Determine whether or not this is a SearchResultsDialog that can have records contained in it edited upon double
        /// clicking, or via the edit button in the top left corner of the dialog.
        /// </summary>
        public bool UseRecordEditing
        {
            get { return _UseRecordEditing; }
            set
            {
                if (_UseRecordEditing == value)
                    return;

                _UseRecordEditing = value;

                this.buttonEditRecords.Visible = value;
                this.buttonEditRecords.Enabled = value;
                
                if (_UseRecordEditing)
                {
                    // The clear button sits 6 px right of the edit button, or takes its place when
                    // editing is off. The reset link then follows the clear button with the same
                    // gap.
                    btnClear.Location = new Point(buttonEditRecords.Location.X + buttonEditRecords.Width + 6, btnClear.Location.Y);
                }
                else
                {
                    btnClear.Location = buttonEditRecords.Location;
                }

                llResetColumns.Location = new Point(btnClear.Location.X + btnClear.Width + 6, llResetColumns.Location.Y);
            }
        }

        /// <summary>
        /// The Text of the button that will allow us to edit records when this form is in use as a search
        /// and edit form.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string RecordEditButtonText
        {
            get { return buttonEditRecords.Text; }
            set
            {
                if (buttonEditRecords.Text == value) return;

                buttonEditRecords.Text = value;
            }
        }

        private bool _AllowIndexChange = true;
        public bool AllowIndexChange
        {
            get { return _AllowIndexChange; }
            set
            {
                if (_AllowIndexChange == value)
                    return;

                _AllowIndexChange = value;

                // Before the table exists, the value is kept and applied in AddTableToPanel.
                if (tableView != null)
                {
                    tableView.AllowIndexChange = this.AllowIndexChange;
                }
            }
        }

        private bool _AllowMarking = false;
        public bool AllowMarking
        {
            get { return _AllowMarking; }
            set
            {
                if (_AllowMarking == value)
                    return;

                _AllowMarking = value;
            }
        }

        /// <summary>
        /// string to default search value with
        /// </summary>
        private string _InitialSearchString = string.Empty;
        /// <summary>
        /// string to default search value with
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string InitialSearchString
        {
            get { return _InitialSearchString; }
            set
            {
                if (_InitialSearchString == value)
                    return;

                this._InitialSearchString = value;
            }
        }
        /// <summary>
        /// Header text that appears above the results grid
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string HeaderText
        {
            get { return labelMessage.Text; }
            set
            {
                if (labelMessage.Text == value) 
                    return;

                labelMessage.Text = value;
                if (string.IsNullOrEmpty(value))
                {
                    labelMessage.Visible = false;
                    // A row height of 0 collapses the header row so the grid takes its space. 17
                    // matches panelLabel's height.
                    this.tableLayoutPanel.RowStyles[0].Height = 0;
                }
                else
                {
                    labelMessage.Visible = true;
                    this.tableLayoutPanel.RowStyles[0].Height = 17;
                }
            }
        }

        /// <summary>
        /// Default Constructor.  The designer requires this, so make sure to have this for inherited clases as well
        /// </summary>
        protected SearchResultsDialog()
        {
            InitializeComponent();

            okCancel1.EnableAutoSizing = true;

            // Lines the edit and clear buttons up with the OK button inside okCancel1. The reset
            // link is then bottom-aligned with the clear button.
            btnClear.Location = new Point(btnClear.Location.X, okCancel1.Location.Y + okCancel1.OKButton.Location.Y);
            buttonEditRecords.Location = new Point(buttonEditRecords.Location.X, okCancel1.Location.Y + okCancel1.OKButton.Location.Y);
            llResetColumns.Location = new Point(llResetColumns.Location.X, btnClear.Bounds.Bottom - llResetColumns.Height);
        }

        /// <summary>
        /// Constructor that takes the table to display, a sort of it, and a search of it
        /// </summary>
        /// <param name="searchIndexColumn">The display name of the column to perform the search</param>
        /// <param name="selectedSortColumnValue">The value of the element that we are searching for</param>
        /// <param name="tableViewInformation">The table this search is being performed on</param>
        public SearchResultsDialog(string searchIndexColumn, object selectedSortColumnValue, TableViewInformationBase tableViewInformation)
            : this(searchIndexColumn, selectedSortColumnValue, tableViewInformation, true, null)
        {
        }

        /// <summary>
        /// Constructor that takes the table to display, a sort of it, and a search of it - with progress bar
        /// </summary>
        /// <param name="searchIndexColumn">The display name of the column to perform the search</param>
        /// <param name="selectedSortColumnValue">The value of the element that we are searching for</param>
        /// <param name="tableViewInformation">The table this search is being performed on</param>
        /// <param name="showProgressBarOnLoad">if true we just show the initial progress bar</param>
        /// <param name="dataSet">if true we load the data based on our initial columns and where clause</param>
        public SearchResultsDialog(string searchIndexColumn, object selectedSortColumnValue, TableViewInformationBase tableViewInformation, bool showProgressBarOnLoad, DataSet dataSet)
            : this(searchIndexColumn, selectedSortColumnValue, tableViewInformation, showProgressBarOnLoad, dataSet, string.Empty)
        {
        }

        /// <summary>
        /// Constructor that takes the table to display, a sort of it, and a search of it - with progress bar
        /// </summary>
        /// <param name="searchIndexColumn">The display name of the column to perform the search</param>
        /// <param name="selectedSortColumnValue">The value of the element that we are searching for</param>
        /// <param name="tableViewInformation">The table this search is being performed on</param>
        /// <param name="showProgressBarOnLoad">if true we just show the initial progress bar</param>
        /// <param name="dataSet">if true we load the data based on our initial columns and where clause</param>
        public SearchResultsDialog(string searchIndexColumn, object selectedSortColumnValue, TableViewInformationBase tableViewInformation, bool showProgressBarOnLoad, DataSet dataSet, string intialSearchString)
            : this(searchIndexColumn, selectedSortColumnValue, tableViewInformation, showProgressBarOnLoad, dataSet, intialSearchString, false)
        {
        }

        /// <summary>
        /// Constructor that takes the table to display, a sort of it, and a search of it - with progress bar
        /// </summary>
        /// <param name="searchIndexColumn">The display name of the column to perform the search</param>
        /// <param name="selectedSortColumnValue">The value of the element that we are searching for</param>
        /// <param name="tableViewInformation">The table this search is being performed on</param>
        /// <param name="showProgressBarOnLoad">if true we just show the initial progress bar</param>
        /// <param name="dataSet">if true we load the data based on our initial columns and where clause</param>
        public SearchResultsDialog(string searchIndexColumn, object selectedSortColumnValue, TableViewInformationBase tableViewInformation, bool showProgressBarOnLoad, DataSet dataSet, string intialSearchString, bool delayLoadTableView)
        {
            InitializeComponent();
            this.delayLoadTableView = delayLoadTableView;

            // Runs straight after InitializeComponent, before any field below is assigned.
            // Overrides see a null tableViewInformationObject and no tableView yet.
            DoAdditionalComponentInitialization();

            okCancel1.EnableAutoSizing = true;

            btnClear.Location = new Point(btnClear.Location.X, okCancel1.Location.Y + okCancel1.OKButton.Location.Y);
            buttonEditRecords.Location = new Point(buttonEditRecords.Location.X, okCancel1.Location.Y + okCancel1.OKButton.Location.Y);
            llResetColumns.Location = new Point(llResetColumns.Location.X, btnClear.Bounds.Bottom - llResetColumns.Height);
            // Removing first guarantees a single subscription. Removing a handler that is not
            // attached does nothing.
            llResetColumns.Click -= llResetColumns_Click;
            llResetColumns.Click += llResetColumns_Click;

            // Must be set before AddTableToPanel, which subscribes to FirstPageLoaded only when
            // this string is non-empty.
            InitialSearchString = intialSearchString;

            labelMessage.Visible = false;
            this.tableLayoutPanel.RowStyles[0].Height = 0;

            // change the size of the dialog
            if (ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize.ContainsKey(tableViewInformation.TableName))
            {
                String sWindowSize = ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize[tableViewInformation.TableName].ToString();
                string[] sizeParts = sWindowSize.Split(new char[] { ',' });
                // The stored value is "width,height". For example, "800,600" gives 800 by 600. A
                // value that does not split into exactly two parts leaves the designer size. The
                // form raises anything below MinimumSize (562 x 318) to that minimum.
                if (sizeParts.Length == 2)
                {
                    int newWidth = Width;
                    int newHeight = Height;
                    int.TryParse(sizeParts[0], out newWidth);
                    int.TryParse(sizeParts[1], out  newHeight);
                    this.Width = newWidth;
                    this.Height = newHeight;
                }
            }

            // These fields must be assigned before OnBeforeWhereClauseSet and AddTableToPanel,
            // which both read them.
            this.DataSet = dataSet;
            this.selectedSortObjectValue = selectedSortColumnValue;
            this.showProgressBarOnLoad = showProgressBarOnLoad;
            this.tableViewInformationObject = tableViewInformation;
            this.searchIndexColumn = searchIndexColumn;

            // Overrides run after the table information is assigned and before its
            // AdditionalWhereClause is merged into WhereClause.
            OnBeforeWhereClauseSet();

            if (!string.IsNullOrEmpty(tableViewInformationObject.TableInformation.AdditionalWhereClause))
            {
                string wc = string.Empty;
                // A leading "AND " (4 characters, case-sensitive, after trimming) is dropped so
                // the clause can stand alone or be joined with its own AND. For example, "AND
                // Active = 1" becomes "Active = 1".
                if (tableViewInformationObject.TableInformation.AdditionalWhereClause.Trim().StartsWith("AND "))
                {
                    wc = tableViewInformationObject.TableInformation.AdditionalWhereClause.Trim().Substring(4);
                }
                else
                {
                    wc = tableViewInformationObject.TableInformation.AdditionalWhereClause;
                }

                // The merged clause is written back onto the passed TableViewInformationBase, so
                // it persists there. This substring test keeps a second dialog built on the same
                // object from appending the clause again. For example, " ( Type = 2 ) AND Active =
                // 1" already contains "Active = 1".
                if (!tableViewInformationObject.WhereClause.Contains(wc))
                {
                    if (!string.IsNullOrEmpty(tableViewInformationObject.WhereClause))
                    {
                        // Existing clause "Type = 2" plus "Active = 1" gives " ( Type = 2 ) AND
                        // Active = 1". The parentheses stop an OR inside the existing clause from
                        // binding across the added condition.
                        tableViewInformationObject.WhereClause = " ( " + tableViewInformationObject.WhereClause + " ) AND ";
                        tableViewInformationObject.WhereClause = tableViewInformationObject.WhereClause + wc;
                    }
                    else
                    {
                        tableViewInformationObject.WhereClause = wc;
                    }
                }
            }

            // Column resetting is hidden when the dialog works off a supplied DataSet.
            // llResetColumns_Click checks the same condition.
            if (tableViewInformationObject == null || DataSet != null)
            {
                llResetColumns.Visible = false;
                llResetColumns.Enabled = false;
            }
            // With delayed loading the table is created in OnLoad instead.
            if (!this.delayLoadTableView)
            {
                AddTableToPanel();
            }
        }

        /// <summary>
        /// Opportunity to specialize where clause in inherited classes before used
        /// </summary>
        protected virtual void OnBeforeWhereClauseSet()
        {
        }

        /// <summary>
        /// Event handler for when it resets columns
        /// </summary>
        /// <param name="sender">an object</param>
        /// <param name="e">An event</param>
        void llResetColumns_Click(object sender, EventArgs e)
        {
            // Same condition under which the constructor hides this link.
            if (this.tableViewInformationObject == null || this.DataSet != null)
                return;

            DialogResult dialogResult = BMessageBox.Show("Are you sure you wish to reset the columns to their default order and width?", "Reset Column Defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult != DialogResult.Yes)
                return;

            this.tableView.ResetColumns(true);
        }

        /// <summary>
        /// Overridden In order to ensure minimum window size is set.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer no table is created, so the lines below would have no tableView to
            // use.
            if (ControlTools.DesignMode())
                return;

            if (this.delayLoadTableView)
            {
                AddTableToPanel();
            }
            // AllowMarking is copied only here. Its setter does not reach the table, so it must be
            // set before the dialog loads.
            tableView.TableViewInit.AllowMarking = AllowMarking;
        }

        /// <summary>
        /// Overridden In order to ensure window size is updated in settings
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // Saved on every close, including Cancel, in the same "width,height" form the
            // constructor parses, keyed by table name.
            string newSize = this.Width.ToString() + "," + this.Height.ToString();
            ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize[this.tableViewInformationObject.TableName] = newSize;

            // save column width and ordering for this table
            string tableColOrder = "";
            // Without a grid an empty string is still saved for the table, replacing any earlier
            // order.
            if (this.tableView.Grid != null)
            {
                // The list is pre-filled with one empty entry per column so each column can be
                // placed directly at its DisplayIndex (0 to Count-1). Columns A, B, C with display
                // indexes 2, 0, 1 are saved as "B,C,A".
                List<string> colOrderArray = new List<string>(this.tableView.Grid.Columns.Count);
                for (int i = 0; i < this.tableView.Grid.Columns.Count; i++)
                {
                    colOrderArray.Add(string.Empty);
                }
                foreach (DataGridViewColumn col in this.tableView.Grid.Columns)
                {
                    colOrderArray[col.DisplayIndex] = col.Name;
                }
                foreach (string val in colOrderArray)
                {
                    if (!string.IsNullOrEmpty(tableColOrder))
                        tableColOrder += ",";
                    tableColOrder += val;
                }
            }
            ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder[this.tableViewInformationObject.TableName] = tableColOrder;
        }

        /// <summary>
        /// Opportunity to specialize this.tableView.Grid styling in inherited classes before added
        /// </summary>
        protected virtual void DoAdditionalComponentInitialization()
        {
        }

        /// <summary>
        /// Tells the table view input requests it has already opened a dialog and that all dialogs should be closed up to this one
        /// </summary>
        protected virtual void OnRecordEditRequested()
        {
            if (this.EditRecordRequested != null)
            {
                string originalWhereClause = string.Empty;
                // The where clause is captured before the edit handler runs and restored
                // afterwards, because the handler may change it on the shared table information.
                // The caches are then reloaded so the grid reflects the edit.
                if (this.tableView.TableViewInformation != null) 
                {
                    originalWhereClause = this.tableView.TableViewInformation.WhereClause;
                }
                this.EditRecordRequested(this.tableView.GetSelectedDataRow());
                // The flag is set only when an edit handler is subscribed, and only after that
                // handler returns.
                this._EditRequestClicked = true;
                if (this.tableView.TableViewInformation != null) 
                {
                    this.tableView.TableViewInformation.WhereClause = originalWhereClause;
                }

                this.tableView.ReloadTableViewCachesAsync();
            }
        }

        /// <summary>
        /// Adds the table containing this window to this panel.
        /// </summary>
        protected virtual void AddTableToPanel()
        {
            TableViewInit init = new TableViewInit();

            init.IsSearchResults = true;
            init.FirstDisplayedColumnName = searchIndexColumn;
            init.SortColumnSelectedValue = selectedSortObjectValue;
            init.ShowProgressBarOnInitialLoad = showProgressBarOnLoad;
            init.FocusTableAfterDataIsLoaded = true;
            init.AllowBlocking = false;

            init.DataSet = DataSet;
            init.AlwaysHideInactive = this.tableViewInformationObject.TableInformation.AlwaysHideInactive;

            // On the first call tableView is still null, so this reads the backing field. The
            // value is reapplied after the TableView is constructed, which overrides whatever its
            // constructor set.
            bool usePrevIndexForLookup = UseLastSortIndexForLookup; // remember incase the table is going to change how we look up records

            tableView = new TableView(tableViewInformationObject, init);

            this.tableView.UseLastSortIndexForLookup = usePrevIndexForLookup;
            // For the ZipCodes table, compared case-insensitively, the dialog's AllowIndexChange
            // is not applied and the TableView keeps its own setting.
            if (!this.tableViewInformationObject.TableInformation.TableName.Equals("ZipCodes", StringComparison.InvariantCultureIgnoreCase))
            {
                tableView.AllowIndexChange = this.AllowIndexChange;
            }
            tableView.EnableTableViewFiltering(true);

            //Subscribe to the GridEvent to give you the opportunity to do custom cell formatting
            tableView.SetCellFormattingEvent(tableViewInformationObject.CellFormattingEvent);

            tableView.Dock = DockStyle.Fill;

            tableView.RecordSelected += tableView_RecordSelected;

            if (!string.IsNullOrEmpty(this.InitialSearchString))
            {
                this.tableView.FirstPageLoaded += this.tableView_FirstPageLoaded;
            }
            panelResults.Controls.Add(tableView);

        }

        protected void tableView_FirstPageLoaded()
        {
            // The handler removes itself, so the initial search string selects a row only once, on
            // the first page loaded.
            this.tableView.FirstPageLoaded -= this.tableView_FirstPageLoaded;
            this.tableView.UpdateSelectedRowFromFilterString(this.InitialSearchString);
        }

        /// <summary>
        /// Event raised when a record is selected or double clicked in the selection table.
        /// </summary>
        /// <param name="selectedDataRow"></param>
        protected void tableView_RecordSelected(DataRow selectedDataRow)
        {
            // OK button closes us, and fires OK_Click event.
            this.DialogResult = DialogResult.OK;
            if (this.tableView != null && selectedDataRow != null)
            {
                // Renames the DataTable that owns the row to the TableView's name. This changes
                // the table for every row it holds.
                selectedDataRow.Table.TableName = this.tableView.TableName;
            }
            SelectedDataRow = selectedDataRow;
            Close();
        }

        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            SelectedDataRow = this.tableView.GetSelectedDataRow();
            this.Close();
        }

        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            SelectedDataRow = null;
            this.Close();
        }

        private void buttonEditRecords_Click(object sender, EventArgs e)
        {
            OnRecordEditRequested();
            // Focus returns to OK after an edit, so Enter accepts the current row.
            KeyPressManager.FocusControl(this.okCancel1.OKButton);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // A null row with DialogResult.OK means "clear the field". Cancel also leaves a null
            // row but returns DialogResult.Cancel, which is how callers tell the two apart.
            SelectedDataRow = null;

            // OK button closes us, and fires OK_Click event.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
             base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelResults = new LanbeLia.Controls.Common.BPanel();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.buttonEditRecords = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClear = new LanbeLia.Controls.Common.BButton();
            this.llResetColumns = new LanbeLia.Controls.Common.BLinkLabel();
            this.panelLabel = new LanbeLia.Controls.Common.BPanel();
            this.labelMessage = new LanbeLia.Controls.Common.BLabel();
            this.tableLayoutPanel = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.panelLabel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelResults
            // 
            this.panelResults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResults.Location = new System.Drawing.Point(0, 20);
            this.panelResults.Margin = new System.Windows.Forms.Padding(0);
            this.panelResults.Name = "panelResults";
            this.panelResults.Size = new System.Drawing.Size(630, 203);
            this.panelResults.TabIndex = 0;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(477, 244);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(165, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(165, 30);
            this.okCancel1.TabIndex = 1;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
            // 
            // buttonEditRecords
            // 
            this.buttonEditRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEditRecords.AutoSize = true;
            this.buttonEditRecords.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEditRecords.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonEditRecords.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonEditRecords.Enabled = false;
            this.buttonEditRecords.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditRecords.ForeColor = System.Drawing.Color.Black;
            this.buttonEditRecords.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonEditRecords.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEditRecords.ImageIndex = 0;
            this.buttonEditRecords.Location = new System.Drawing.Point(12, 249);
            this.buttonEditRecords.Name = "buttonEditRecords";
            this.buttonEditRecords.ReadOnly = false;
            this.buttonEditRecords.Size = new System.Drawing.Size(121, 23);
            this.buttonEditRecords.TabIndex = 4;
            this.buttonEditRecords.Text = "&Edit Record(s)...";
            this.buttonEditRecords.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonEditRecords.UseVisualStyleBackColor = false;
            this.buttonEditRecords.Visible = false;
            this.buttonEditRecords.Click += new System.EventHandler(this.buttonEditRecords_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 241);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(629, 2);
            this.bevelLine1.TabIndex = 5;
            this.bevelLine1.TabStop = false;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.AutoSize = true;
            this.btnClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.ForeColor = System.Drawing.Color.Black;
            this.btnClear.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.ImageIndex = 0;
            this.btnClear.Location = new System.Drawing.Point(13, 249);
            this.btnClear.Name = "btnClear";
            this.btnClear.ReadOnly = false;
            this.btnClear.Size = new System.Drawing.Size(121, 23);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "C&lear Field";
            this.btnClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // llResetColumns
            // 
            this.llResetColumns.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llResetColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llResetColumns.AutoSize = true;
            this.llResetColumns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llResetColumns.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llResetColumns.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llResetColumns.LinkColor = System.Drawing.Color.Green;
            this.llResetColumns.Location = new System.Drawing.Point(140, 255);
            this.llResetColumns.Name = "llResetColumns";
            this.llResetColumns.Size = new System.Drawing.Size(78, 13);
            this.llResetColumns.TabIndex = 7;
            this.llResetColumns.TabStop = true;
            this.llResetColumns.Text = "Reset Columns";
            // 
            // panelLabel
            // 
            this.panelLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelLabel.Controls.Add(this.labelMessage);
            this.panelLabel.Location = new System.Drawing.Point(3, 0);
            this.panelLabel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.panelLabel.Name = "panelLabel";
            this.panelLabel.Size = new System.Drawing.Size(627, 17);
            this.panelLabel.TabIndex = 8;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMessage.Location = new System.Drawing.Point(0, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(627, 13);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "bLabel1";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panelLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panelResults, 0, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(630, 223);
            this.tableLayoutPanel.TabIndex = 9;
            // 
            // SearchResultsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 284);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.llResetColumns);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.buttonEditRecords);
            this.Controls.Add(this.okCancel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(562, 318);
            this.Name = "SearchResultsDialog";
            this.Text = "Search Results";
            this.panelLabel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        protected BPanel panelResults;
        protected OkCancel okCancel1;
        protected BButton buttonEditRecords;
        protected BevelLine bevelLine1;
        protected BButton btnClear;
        protected BLinkLabel llResetColumns;
        protected BPanel panelLabel;
        protected BTableLayoutPanel tableLayoutPanel;
        protected BLabel labelMessage;
    }
}
