/*
 * Shows the records of one database table in a grid, with a header strip holding the record count,
 * a sort-index label or selector, a filter label and a hide-inactive checkbox. The main
 * constructor takes a table-information object and an optional TableViewInit, builds and orders
 * the grid columns, picks the index column, and creates a TableViewCache unless TableViewInit
 * already supplies a DataSet. It then starts a background worker through LoadFirstPages and
 * attaches the grid's key, selection, paint, scroll and mouse handlers. Block and Range are not
 * held by the control: they are read from and written to
 * ApplicationGlobal.TableInformationDictionary under the table's name, so every view of the same
 * table sees the same values. Checkbox selections are kept in selectionDict, and IsRowMarked
 * decides whether a row is marked from the table's marked field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading;
using System.Transactions;
using System.Windows.Forms;

using LanbeLia.Controls.Base;
using LanbeLia.Dialogs;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;
using LanbeLia.Settings;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using LanbeLia.Controls.Internal;
using MelveTor.Security.User;
using MelveTor.TableViewInformation;
using MelveTor.Threading;

namespace LanbeLia.Controls.Common
{
    public partial class TableView : BRALANORUserControl, IMainControl, IEscapeToControl, IThemedControl
    {
        #region Events
        public event DataRowSelected RecordSelected;
        public event DataRowCheckStateChanged CheckStateChanged;
        public event OnFirstPagesLoaded FirstPageLoaded;
        public event EventHandler SelectionChanged;
        public event EventHandler SetFieldsClicked;
        /// <summary>
        /// tableview dataload background thread finished before paint event call
        /// </summary>
        public event EventHandler AsyncDataLoadCompleted;
        public event FirstLastRecordRequestedHandler FirstRecordRequested;
        public event FirstLastRecordRequestedHandler LastRecordRequested;
        public event ToolBarEventHandler ToolBarButtonClicked;
        public event TableViewToolStripCreatedHandler TableViewToolStripCreated;
        public event SetFieldExecutingAsync SetFieldExecutingAsync;
        public event SetHideInactiveWhereClause SetHideInactiveWhereClause;
        public event RowSelectedForGisHandler GotoRowInGis;
        public event GisCommandExecutedHandler GisCommandExecuted;
        public event ContextMenuOpeningCompletedHandler ContextMenuOpeningCompleted;
        public event ContextMenuOpeningBeginHandler ContextMenuOpeningBeginning;
        #endregion

        #region Properties

        /// <summary>
        /// Starts as true, so the constructor shows the sort-index labels unless a caller turns
        /// them off.
        /// </summary>
        private bool _ShowCurrentIndex = true;

        private string _FilterString = string.Empty;

        /// <summary>
        /// A default instance that the main constructor replaces when a TableViewInit is passed in;
        /// the TableViewInit property reads this same field.
        /// </summary>
        public TableViewInit _TableViewInit = new TableViewInit();

        private bool allowFiltering = true;

        private string filterMask = string.Empty;

        private List<string> filterMasks = new List<string>();

        /// <summary>
        /// Background thread pool for marking and helping mark
        /// </summary>
        private BThreadPool markingThreadPool = new BThreadPool();

        /// <summary>
        /// Contains the grid row index of the previous clicked row on the grid
        /// </summary>
        private int prevSelectedRow = -1;

        /// <summary>
        /// Holds -1 until a row index is stored, like prevSelectedRow.
        /// </summary>
        private int rowClickedIndex = -1;

        /// <summary>
        /// Holds -1 until a block start row is stored.
        /// </summary>
        private int startBlockRow = -1;

        /// <summary>
        /// Holds -1 until a block end row is stored.
        /// </summary>
        private int endBlockRow = -1;

        private bool _UseLastSortIndexForLookup;

        /// <summary>
        ///  String used for TableViewCache
        /// </summary>
        private string _SortColumnName;

        private bool _SuspendAddingNavigationItem;

        private Control _LastFocusedControl;

        private bool _AllowIndexChange;

        private bool _UseSyncLoadingOnly;

        private SecurityItem _SetFieldsSecurityItem;

        /// <summary>
        /// Dictionary of DataTableRow and boolean value. True = marked.  False = unmarked
        /// </summary>
        private Dictionary<Object, bool> selectionDict = new Dictionary<Object, bool>();

        /// <summary>
        /// A light blue, used with the block colours below for highlighting rows.
        /// </summary>
        private Color MarkColor = Color.FromArgb(202, 243, 255);

        private Color BlockColor = Color.Tomato;

        private Color BlockTextColor = Color.White;

        private Color MarkBlockColor = Color.DarkMagenta;

        private Color MarkBlockTextColor = Color.White;

        private string lastUsedDataSetFilter = string.Empty;

        private string lastUsedDataSetSort = string.Empty;

        /// <summary>
        /// Set only for the ZipCodes table, where it keeps the information object's WhereClause as
        /// it was before SetStateLookupFilter runs.
        /// </summary>
        private string originalZipcodeLookupWhereClause = String.Empty;

        private bool _DontLoadOnVisibleChanged;

        /// <summary>
        /// Stays null when TableViewInit supplies a DataSet or when there is no information object,
        /// because the constructor creates the cache only when neither is the case.
        /// </summary>
        private TableViewCache _tableViewDataCache;

        private TableViewInformationBase tableViewInformationObject;

        private MelveTor.Security.User.User user;

        private bool loadedData;

        private string controlName;

        private ToolStrip associatedToolStrip;

        /// <summary>
        /// Captured from the thread that runs the constructor. SynchronizationContext.Current is
        /// null on a thread that has no context installed.
        /// </summary>
        private SynchronizationContext context;

        /// <summary>
        /// The lambda reads tableViewInformationObject each time it runs rather than when it is
        /// created, so the cache always gets the connection information of the current information
        /// object.
        /// </summary>
        private GetConnectionInformationDelegate getConnectionInformationDelegate;

        protected MelveTor.TableViewInformation.CellFormattingEventHandler cellFormattingEventHandler;

        private DataRow[] cachedRowsFromDataSet;

        private LorreviaCommand massMarkCommand;

        private LorreviaCommand setFieldsCommand;

        private LorreviaCommand setFieldsUpdateAudiCommand;

        private bool isScrolling;

        private bool isMouseDown;

        public ToolStripSeparator GisSeparator
        {
            get { return tStripGISSep; }
        }

        /// <summary>
        /// Like the other simple setters here, it returns early when the value is unchanged and
        /// otherwise only stores the field.
        /// </summary>
        public bool UseLastSortIndexForLookup
        {
            get { return _UseLastSortIndexForLookup; }
            set
            {
                if (_UseLastSortIndexForLookup == value)
                {
                    return;
                }
                _UseLastSortIndexForLookup = value;
            }
        }

        public BCheckBox HideInactiveCheckbox
        {
            get { return ckHideInactive; }
        }

        public string SortColumnName
        {
            get { return _SortColumnName; }
            set
            {
                if (_SortColumnName == value)
                {
                    return;
                }
                _SortColumnName = value;
            }
        }

        public DataGridView Grid
        {
            get { return dataGridViewRecords; }
        }

        public bool SuspendAddingNavigationItem
        {
            get { return _SuspendAddingNavigationItem; }
            set
            {
                if (_SuspendAddingNavigationItem == value)
                {
                    return;
                }
                _SuspendAddingNavigationItem = value;
            }
        }

        public Control LastFocusedControl
        {
            get { return _LastFocusedControl; }
            set
            {
                if (_LastFocusedControl == value)
                {
                    return;
                }
                _LastFocusedControl = value;
            }
        }

        /// <summary>
        /// Reads the block of the shared TableInformation entry for this table. It returns null
        /// when the global dictionary is null, when there is no information object, or when the
        /// table name has no entry.
        /// </summary>
        public TableViewBlock Block
        {
            get
            {
                if (ApplicationGlobal.TableInformationDictionary == null || tableViewInformationObject == null)
                {
                    return null;
                }

                if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
                {
                    return null;
                }

                return ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName].Block;
            }
            // Does nothing when there is no information object or the table has no entry in the
            // global dictionary, so an assignment may be dropped without an error.
            private set
            {
                if (tableViewInformationObject == null)
                {
                    return;
                }

                if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
                {
                    return;
                }

                ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName].Block = value;
            }
        }

        /// <summary>
        /// Works the same way as Block but on the Range of the shared TableInformation entry, so
        /// views of the same table share it.
        /// </summary>
        public TableViewBlock Range
        {
            get
            {
                if (ApplicationGlobal.TableInformationDictionary == null || tableViewInformationObject == null)
                {
                    return null;
                }

                if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
                {
                    return null;
                }

                return ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName].Range;
            }
            private set
            {
                if (tableViewInformationObject == null)
                {
                    return;
                }

                if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
                {
                    return;
                }

                ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName].Range = value;
            }
        }

        /// <summary>
        /// Gives an empty string rather than null when no information object is attached.
        /// </summary>
        public string TableName
        {
            get
            {
                if (tableViewInformationObject == null)
                {
                    return string.Empty;
                }
                return tableViewInformationObject.TableName;
            }
        }

        /// <summary>
        /// Setting false hides both index labels. Setting true, when AllowIndexChange is on, shows
        /// the combo, widens layout column 4 to 100 and selects the header text of grid column 0 if
        /// the combo lists it.
        /// </summary>
        public bool ShowCurrentIndex
        {
            get { return _ShowCurrentIndex; }
            set
            {
                if (_ShowCurrentIndex == value)
                {
                    return;
                }
                _ShowCurrentIndex = value;

                if (!value)
                {
                    labelCurrentIndex.Visible = false;
                    labelIndex.Visible = false;
                    return;
                }

                if (AllowIndexChange)
                {
                    // The ampersand makes S an access key on the label; the read-only branch below
                    // leaves it out.
                    labelCurrentIndex.Text = "&Sort Index:";
                    comboIndex.Visible = true;
                    labelIndex.Visible = false;
                    bTableLayoutPanel1.ColumnStyles[4].Width = 100f;

                    // Columns[0] is the first column in the collection, not necessarily the one at
                    // display position 0.
                    if (comboIndex.Items.Contains(dataGridViewRecords.Columns[0].HeaderText))
                    {
                        comboIndex.SelectedItem = dataGridViewRecords.Columns[0].HeaderText;
                    }
                    else if (comboIndex.Items.Count > 0)
                    {
                        comboIndex.SelectedIndex = 0;
                    }

                    // Setting SelectedItem to text the combo does not hold leaves SelectedIndex at
                    // -1, so this falls back to the first entry.
                    if (comboIndex.SelectedIndex == -1 && comboIndex.Items.Count > 0)
                    {
                        comboIndex.SelectedIndex = 0;
                    }
                }
                else
                {
                    labelCurrentIndex.Text = "Sort Index:";
                }
            }
        }

        /// <summary>
        /// Has effect on the controls only while ShowCurrentIndex is true. Enabling it rebuilds the
        /// combo from the grid columns. Disabling it collapses layout column 4 to 0 and shows the
        /// plain labelIndex instead.
        /// </summary>
        public bool AllowIndexChange
        {
            get { return _AllowIndexChange; }
            set
            {
                if (_AllowIndexChange == value)
                {
                    return;
                }
                _AllowIndexChange = value;

                if (ShowCurrentIndex)
                {
                    comboIndex.Visible = _AllowIndexChange;

                    if (_AllowIndexChange)
                    {
                        labelCurrentIndex.Text = "&Sort Index:";
                        bTableLayoutPanel1.ColumnStyles[4].Width = 100f;
                        bTableLayoutPanel1.ColumnStyles[6].Width = 75f;
                    }
                    else
                    {
                        labelCurrentIndex.Text = "Sort Index:";
                        bTableLayoutPanel1.ColumnStyles[4].Width = 0f;
                    }

                    labelIndex.Visible = !_AllowIndexChange;
                    // The items are cleared in both cases, so turning the setting off leaves the
                    // combo empty.
                    comboIndex.Items.Clear();

                    if (_AllowIndexChange)
                    {
                        // Keyed by header text, so the combo lists headers in sorted key order
                        // with no duplicates. For example, visible headers "Name", "City", "Name"
                        // give the entries "City", "Name".
                        SortedList<string, string> sortedHeaders = new SortedList<string, string>();
                        foreach (DataGridViewColumn column in dataGridViewRecords.Columns)
                        {
                            // A column is offered only if it is visible, is not the selection
                            // checkbox, has no computed expression and allows index selection. The
                            // IndexColumns lookup uses the grid column name, so it needs an entry
                            // for each visible non-checkbox column it reaches.
                            if (column.Visible && column.Name != "selectCheckBox" &&
                                string.IsNullOrEmpty(tableViewInformationObject.TableInformation.IndexColumns[column.Name].ComputedColumnExpression) &&
                                tableViewInformationObject.TableInformation.IndexColumns[column.Name].AllowIndexSelect &&
                                !sortedHeaders.ContainsKey(column.HeaderText))
                            {
                                sortedHeaders.Add(column.HeaderText, column.HeaderText);
                            }
                        }

                        foreach (string headerText in sortedHeaders.Keys)
                        {
                            comboIndex.Items.Add(headerText);
                        }

                        // Chooses the selection in order: TableViewInit.FirstDisplayedColumnName
                        // if that column is present and visible, then SortColumnName, then the
                        // first entry.
                        if (!String.IsNullOrEmpty(TableViewInit.FirstDisplayedColumnName) &&
                            dataGridViewRecords.Columns.Contains(TableViewInit.FirstDisplayedColumnName) &&
                            dataGridViewRecords.Columns[TableViewInit.FirstDisplayedColumnName].Visible)
                        {
                            comboIndex.SelectedItem = dataGridViewRecords.Columns[TableViewInit.FirstDisplayedColumnName].HeaderText;
                        }
                        else if (dataGridViewRecords.Columns.Contains(SortColumnName) && dataGridViewRecords.Columns[SortColumnName].Visible)
                        {
                            comboIndex.SelectedItem = dataGridViewRecords.Columns[SortColumnName].HeaderText;
                        }
                        else if (comboIndex.Items.Count > 0)
                        {
                            comboIndex.SelectedIndex = 0;
                        }

                        if (comboIndex.SelectedIndex == -1 && comboIndex.Items.Count > 0)
                        {
                            comboIndex.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        public bool UseSyncLoadingOnly
        {
            get { return _UseSyncLoadingOnly; }
            set
            {
                if (_UseSyncLoadingOnly == value)
                {
                    return;
                }
                _UseSyncLoadingOnly = value;
            }
        }

        /// <summary>
        /// Returns the name of the column at display position 0, which the constructor sets to the
        /// chosen index column. Returns an empty string when no column has display index 0.
        /// </summary>
        public string CurrentIndex
        {
            get
            {
                if (dataGridViewRecords != null)
                {
                    for (int i = 0; i < dataGridViewRecords.Columns.Count; i++)
                    {
                        if (dataGridViewRecords.Columns[i].DisplayIndex == 0)
                        {
                            return dataGridViewRecords.Columns[i].Name;
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Counts the rows in the grid, and returns 0 when the grid or its row collection is null.
        /// </summary>
        public int TotalRecords
        {
            get
            {
                if (dataGridViewRecords != null && dataGridViewRecords.Rows != null)
                {
                    return dataGridViewRecords.Rows.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// With the checkbox column, counts the true values in selectionDict. For example, {rowA:
        /// true, rowB: false, rowC: true} gives 2. Without the checkbox column, every grid row
        /// counts.
        /// </summary>
        public int SelectedRecordCount
        {
            get
            {
                if (TableViewInit.IncludeCheckbox)
                {
                    int count = 0;
                    foreach (bool isSelected in selectionDict.Values)
                    {
                        if (isSelected)
                        {
                            count++;
                        }
                    }
                    return count;
                }
                return TotalRecords;
            }
        }

        public string FilterString
        {
            get { return _FilterString; }
            private set
            {
                if (_FilterString == value)
                {
                    return;
                }
                _FilterString = value;
            }
        }

        public bool AllowMarking
        {
            get { return TableViewInit.AllowMarking; }
        }

        /// <summary>
        /// Only an empty string is replaced by "Table View"; a null controlName is returned as
        /// null.
        /// </summary>
        public virtual string ControlName
        {
            get
            {
                if (controlName == string.Empty)
                {
                    return "Table View";
                }
                return controlName;
            }
        }

        public TableViewInit TableViewInit
        {
            get { return _TableViewInit; }
        }

        public SecurityItem SetFieldsSecurityItem
        {
            get { return _SetFieldsSecurityItem; }
            set
            {
                if (_SetFieldsSecurityItem == value)
                {
                    return;
                }
                _SetFieldsSecurityItem = value;
            }
        }

        public TableViewInformationBase TableViewInformation
        {
            get { return tableViewInformationObject; }
        }

        public bool DontLoadOnVisibleChanged
        {
            get { return _DontLoadOnVisibleChanged; }
            set
            {
                if (_DontLoadOnVisibleChanged == value)
                {
                    return;
                }
                _DontLoadOnVisibleChanged = value;
            }
        }

        /// <summary>
        /// The private setter keeps callers outside the control from replacing the cache.
        /// </summary>
        public TableViewCache tableViewDataCache
        {
            get { return _tableViewDataCache; }
            private set
            {
                if (_tableViewDataCache == value)
                {
                    return;
                }
                _tableViewDataCache = value;
            }
        }

        #endregion

        #region Component fields

        private IContainer components;
        private BLabel labelCurrentIndex;
        private BLabel labelIndex;
        private BLabel labelRecordNumber;
        public BLabel labelRecordCount;
        private SplitContainer splitContainer1;
        private BPanel panel1;
        private BLabel label1;
        private BPanel panelProgress;
        private ProgressBar progressBarLoading;
        private BLabel labelProgress;
        private BDoubleBufferDataGridView dataGridViewRecords;
        private PictureBox pictureboxClearFilter;
        private ContextMenuStrip contentMenuStrip;
        private ToolStripMenuItem startBlockToolStripMenuItem;
        private ToolStripMenuItem endBlockToolStripMenuItem;
        private ToolStripMenuItem clearBlockToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private BLabel labelMarked;
        private ToolStripSeparator tsbMarkSeperator;
        private ToolStripMenuItem markToolStripMenuItem;
        private BComboBox comboIndex;
        protected BTableLayoutPanel bTableLayoutPanel1;
        private Label lbHasMultipleFilters;
        private BCheckBox ckHideInactive;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem changeIndexToolStripMenuItem;
        private ToolStripSeparator toolStripSelectRecord;
        private ToolStripMenuItem selectRecordToolStripMenuItem;
        private BTableLayoutPanel bTableLayoutPanel2;
        private BLabel labelFilter;
        private ToolStripMenuItem viewInGISToolStripMenuItem;
        private ToolStripSeparator tStripGISSep;
        private ToolStripMenuItem tStripHighlightBlocked;
        private ToolStripMenuItem tStripHighlightMarked;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Set to true by the main constructor and reset in its finally block, so it is false again
        /// even if construction throws.
        /// </summary>
        private bool _inConstructor;

        private bool dontShowProgress;

        private bool clearingColumns;

        private bool processingKeyPress;

        /// <summary>
        /// Runs before every public constructor. It turns off mnemonics on labelFilter so an
        /// ampersand in filter text is shown as a literal character.
        /// </summary>
        private TableView()
        {
            InitializeComponent();
            labelFilter.UseMnemonic = false;
            getConnectionInformationDelegate = () => { return tableViewInformationObject.ConnectionInformation; };
        }

        /// <summary>
        /// Passes a null TableViewInit, so the default instance and its settings stay in use.
        /// </summary>
        public TableView(TableViewInformationBase tableViewInfo)
            : this(tableViewInfo, null, string.Empty)
        { }

        public TableView(TableViewInformationBase tableViewInfo, TableViewInit tableViewInit)
            : this(tableViewInfo, tableViewInit, string.Empty)
        { }

        /// <summary>
        /// The order matters. Columns are loaded and ordered before the index column is known, the
        /// index column is chosen before the sort combo and the cache are set up, and the first
        /// pages load only after the cache exists.
        /// </summary>
        public TableView(TableViewInformationBase tableViewInfo, TableViewInit tableViewInit, string controlName)
            : this()
        {
            try
            {
                _inConstructor = true;
                this.DoubleBuffered = true;
                this.user = ApplicationGlobal.User;
                this.tableViewInformationObject = tableViewInfo;

                if (tableViewInit != null)
                {
                    _TableViewInit = tableViewInit;

                    // Marking is turned off when there is no marked field name, because
                    // IsRowMarked reads that field from every row.
                    if (tableViewInformationObject == null || string.IsNullOrEmpty(tableViewInformationObject.MarkedFieldName))
                    {
                        _TableViewInit.AllowMarking = false;
                    }

                    bTableLayoutPanel1.Visible = _TableViewInit.ShowTableViewHeaderInformation;
                }

                this.controlName = controlName;

                context = SynchronizationContext.Current;

                LoadColumns();

                string indexColumnName = string.Empty;

                // Ordinary views leave ordering and the choice of index column to
                // AdjustColumnOrderAndWidths. Search results use the saved order and the selection
                // rules below.
                if (TableViewInit.IsSearchResults == false)
                {
                    AdjustColumnOrderAndWidths(ref indexColumnName);
                }
                else
                {
                    AdjustColumnWidths();

                    // The saved order is a comma-separated list of column names, which is
                    // lower-cased before use.
                    if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder.ContainsKey(tableViewInformationObject.TableName))
                    {
                        var order = ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder[tableViewInformationObject.TableName].ToString();
                        var orderList = order.Split(new char[] { ',' });

                        List<string> oldListOfColsToBeMoved = new List<string>();
                        for (var i = 0; i < orderList.Length; i++)
                        {
                            oldListOfColsToBeMoved.Add(orderList[i].ToLower());
                        }

                        //remove columns that are not in the grid
                        var count = oldListOfColsToBeMoved.Count;
                        // Walks backwards so that RemoveAt does not shift entries that are still
                        // to be checked. For example, "City,Name,Zip" with no Zip column leaves
                        // ["city", "name"].
                        for (var i = count - 1; i >= 0; i--)
                        {
                            if (!dataGridViewRecords.Columns.Contains(oldListOfColsToBeMoved[i]))
                            {
                                oldListOfColsToBeMoved.RemoveAt(i);
                            }
                        }

                        var newCount = oldListOfColsToBeMoved.Count;
                        // Each remaining column gets its list position as its display index,
                        // assigned from the last to the first. With ["city", "name"], name gets 1
                        // and city gets 0.
                        for (var i = newCount - 1; i >= 0; i--)
                        {
                            if (dataGridViewRecords.Columns.Contains(oldListOfColsToBeMoved[i]))
                            {
                                dataGridViewRecords.Columns[oldListOfColsToBeMoved[i]].DisplayIndex = i;
                            }
                        }
                    }

                    // Picks the index column in this order: the requested first displayed column,
                    // the table's SortField, the column after the selection checkbox, and then
                    // collection column 0.
                    if (!String.IsNullOrEmpty(TableViewInit.FirstDisplayedColumnName) &&
                        dataGridViewRecords.Columns.Contains(TableViewInit.FirstDisplayedColumnName) &&
                        dataGridViewRecords.Columns[TableViewInit.FirstDisplayedColumnName].Visible)
                    {
                        dataGridViewRecords.Columns[TableViewInit.FirstDisplayedColumnName].DisplayIndex = 0;
                        indexColumnName = TableViewInit.FirstDisplayedColumnName;
                    }
                    else if (dataGridViewRecords.Columns.Contains(tableViewInfo.TableInformation.SortField) &&
                        dataGridViewRecords.Columns[tableViewInfo.TableInformation.SortField].Visible)
                    {
                        indexColumnName = tableViewInfo.TableInformation.SortField;
                        dataGridViewRecords.Columns[tableViewInfo.TableInformation.SortField].DisplayIndex = 0;
                        // Clears the value to seek to, so LoadFirstPages does not look for a value
                        // that belongs to another column.
                        TableViewInit.SortColumnSelectedValue = DBNull.Value;
                    }
                    else if (TableViewInit.IncludeCheckbox)
                    {
                        // With the checkbox included, column 0 is the selection checkbox, so
                        // column 1 becomes the index column.
                        dataGridViewRecords.Columns[0].DisplayIndex = 0; //selection checkbox column
                        dataGridViewRecords.Columns[1].DisplayIndex = 1;
                        indexColumnName = dataGridViewRecords.Columns[1].Name;
                        TableViewInit.SortColumnSelectedValue = DBNull.Value;
                    }
                    else if (dataGridViewRecords.Columns.Count > 0)
                    {
                        dataGridViewRecords.Columns[0].DisplayIndex = 0; //first column in list regardless of name
                        indexColumnName = dataGridViewRecords.Columns[0].Name;
                        TableViewInit.SortColumnSelectedValue = DBNull.Value;
                    }
                }

                // The handler is detached while UpdateShowHideInactiveState sets the checkbox, so
                // it does not run during construction, and then it is attached again.
                ckHideInactive.CheckedChanged -= new EventHandler(ckHideInactive_CheckedChanged);
                this.UpdateShowHideInactiveState();
                ckHideInactive.CheckedChanged += new EventHandler(ckHideInactive_CheckedChanged);

                splitContainer1.Panel2Collapsed = true;

                labelRecordCount.Text = "0";

                if (!ShowCurrentIndex)
                {
                    labelCurrentIndex.Visible = false;
                    labelIndex.Visible = false;
                }
                else
                {
                    if (this.AllowIndexChange)
                    {
                        labelCurrentIndex.Text = "&Sort Index:";
                        comboIndex.Visible = true;
                        bTableLayoutPanel1.ColumnStyles[4].Width = 100f;
                        bTableLayoutPanel1.ColumnStyles[6].Width = 75f;
                        labelIndex.Visible = false;

                        // Selects the index column's header in the combo when it is listed, and
                        // otherwise the first entry.
                        if (comboIndex.Items.Contains(dataGridViewRecords.Columns[indexColumnName].HeaderText))
                        {
                            comboIndex.SelectedItem = dataGridViewRecords.Columns[indexColumnName].HeaderText;
                        }
                        else
                        {
                            comboIndex.SelectedIndex = 0;
                        }

                        if (comboIndex.SelectedIndex == -1 && comboIndex.Items.Count > 0)
                        {
                            comboIndex.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        labelCurrentIndex.Text = "Sort Index:";
                    }
                }

                // labelIndex shows the header text of the index column, not its name.
                if (indexColumnName != string.Empty)
                {
                    if (dataGridViewRecords.Columns[indexColumnName] != null)
                    {
                        labelIndex.Text = dataGridViewRecords.Columns[indexColumnName].HeaderText;
                    }
                }

                // Hides the grid and shows the progress bar until the first load finishes.
                if (TableViewInit.ShowProgressBarOnInitialLoad)
                {
                    EnableProgressBar(true);
                    dataGridViewRecords.Visible = false;
                }

                if (tableViewInformationObject != null)
                {
                    // Passes the information object's CellFormattingEvent method as the grid's
                    // formatting handler.
                    SetCellFormattingEvent(new MelveTor.TableViewInformation.CellFormattingEventHandler(this.tableViewInformationObject.CellFormattingEvent));
                }

                SortColumnName = indexColumnName;

                dataGridViewRecords.EnableHeadersVisualStyles = false;

                // EnableHeadersVisualStyles is turned off first, because otherwise the header cell
                // style's red foreground would not be drawn.
                if (dataGridViewRecords.Columns.Contains(SortColumnName) && dataGridViewRecords.Columns[SortColumnName].Visible)
                {
                    dataGridViewRecords.Columns[SortColumnName].HeaderCell.Style.ForeColor = Color.Red;
                }

                // For the ZipCodes table, the hide-inactive checkbox becomes "Use State Filter:"
                // and the sort-index combo becomes a list of states. ControlTools.AddObjectLink
                // links the combo's Enabled with the checkbox's Checked.
                if (tableViewInfo.TableInformation.TableName.Equals("ZipCodes", StringComparison.InvariantCultureIgnoreCase))
                {
                    ControlTools.AddObjectLink(comboIndex, "Enabled", "Checked", ckHideInactive);
                    ckHideInactive.Visible = true;
                    ckHideInactive.Text = "Use State Filter:";
                    labelCurrentIndex.Visible = false;

                    //Only have combobox state value
                    comboIndex.Visible = true;
                    comboIndex.Items.Clear();
                    var bralanorProvider = LorreviaProviderFactory.GetProvider(tableViewInfo.TableInformation.ConnectionInformation.DBType);
                    // GROUP BY and ORDER BY on the state column give one row per distinct state in
                    // sorted order. The provider delimits the column name in the syntax of the
                    // connection's database type.
                    var sqlString = string.Format("SELECT {0} from ZipCodes group by {0} order by {0}", bralanorProvider.DelimitColumn("state"));
                    var dataTable = DataTools.GetDataTable(tableViewInfo.TableInformation.ConnectionInformation, sqlString);

                    // The combo is bound to the DataTable, so each item is a DataRowView and its
                    // text comes from the "state" column.
                    comboIndex.DataSource = dataTable;
                    comboIndex.DisplayMember = "state";
                    comboIndex.Width = 100;
                    originalZipcodeLookupWhereClause = tableViewInfo.WhereClause;

                    // Selects the state saved in the user's settings, compared case-insensitively.
                    // If no item matches, the binding's default selection stays.
                    if (!string.IsNullOrEmpty(ApplicationGlobal.UserDatabaseSettings.StateFilterLookupValue))
                    {
                        foreach (var item in comboIndex.Items)
                        {
                            if (DataTools.ToType<string>((item as System.Data.DataRowView).Row["state"]).Equals(ApplicationGlobal.UserDatabaseSettings.StateFilterLookupValue, StringComparison.InvariantCultureIgnoreCase))
                            {
                                comboIndex.SelectedItem = item;
                                break;
                            }
                        }
                    }

                    // The checkbox state comes from the user's setting; the filter is then applied
                    // through SetStateLookupFilter.
                    ckHideInactive.Checked = ApplicationGlobal.UserDatabaseSettings.UseStateFilterOnLookups;

                    SetStateLookupFilter();
                }
                else if (!string.IsNullOrEmpty(tableViewInformationObject.InactiveFieldLabel) && tableViewInformationObject.InactiveFieldLabel != "Hide Inactive")
                {
                    ckHideInactive.Text = tableViewInformationObject.InactiveFieldLabel;
                }

                if (TableViewInit.DataSet == null && tableViewInformationObject != null)
                {
                    // The cache gets the connection delegate, the select template for the index
                    // column, the index column name and whether that column sorts ascending.
                    tableViewDataCache = new TableViewCache(getConnectionInformationDelegate,
                     100, tableViewInformationObject.UsingNonPagableDatabase,
                     tableViewInformationObject.GetSqlSelectRecordsCommandTemplate(indexColumnName),
                     indexColumnName, tableViewInformationObject.IsSortColumnAscending(indexColumnName));
                }

                // When the first page is not loaded now and this is not a search result, the
                // control starts hidden.
                if (TableViewInit.LoadFirstPage)
                {
                    LoadFirstPages(TableViewInit.SortColumnSelectedValue);
                }
                else if (TableViewInit.LoadFirstPage == false && TableViewInit.IsSearchResults == false)
                {
                    this.Visible = false;
                }

                // Each handler is removed before it is added, so it is subscribed exactly once
                // even if it was already attached.
                dataGridViewRecords.KeyDown -= dataGridViewRecords_KeyDown;
                dataGridViewRecords.KeyDown += dataGridViewRecords_KeyDown;

                dataGridViewRecords.PreviewKeyDown -= dataGridViewRecords_PreviewKeyDown;
                dataGridViewRecords.PreviewKeyDown += dataGridViewRecords_PreviewKeyDown;

                dataGridViewRecords.KeyUp -= dataGridViewRecords_KeyUp;
                dataGridViewRecords.KeyUp += dataGridViewRecords_KeyUp;

                dataGridViewRecords.SelectionChanged -= dataGridViewRecords_SelectionChanged;
                dataGridViewRecords.SelectionChanged += dataGridViewRecords_SelectionChanged;

                dataGridViewRecords.Paint -= dataGridViewRecords_Paint;
                dataGridViewRecords.Paint += dataGridViewRecords_Paint;

                // Handles the grid's vertical scroll bar directly, not a grid-level scroll event.
                dataGridViewRecords.VScrollBar.Scroll -= dataGridViewRecords_Scroll;
                dataGridViewRecords.VScrollBar.Scroll += dataGridViewRecords_Scroll;

                dataGridViewRecords.MouseUp -= dataGridViewRecords_MouseUp;
                dataGridViewRecords.MouseUp += dataGridViewRecords_MouseUp;
            }
            finally
            {
                _inConstructor = false;
            }
        }

        /// <summary>
        /// Starts a background worker whose argument depends on the case. With ForceExactLookup
        /// off, a search result or a non-null, non-DBNull seek value passes that value, with an
        /// empty string turned into null. Otherwise it passes the shared table entry's KeyValue,
        /// SortField, SortValue and KeyField as an object array, or null when the table has no
        /// entry.
        /// </summary>
        private void LoadFirstPages(object sortColumnSelectedValue)
        {
            MelveTor.Tools.BRALANORBackgroundWorker bgw = new BRALANORBackgroundWorker(this);
            bgw.DoWork += new DoWorkEventHandler(loadFirstPages_DoWork);
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(loadFirstPages_RunWorkerCompleted);

            if (!this.TableViewInformation.ForceExactLookup)
            {
                // The && binds tighter than ||, so a search result takes this path even when the
                // seek value is null or DBNull.
                if (this.TableViewInit.IsSearchResults || sortColumnSelectedValue != null && sortColumnSelectedValue != DBNull.Value)
                {
                    if (sortColumnSelectedValue is string && String.IsNullOrEmpty(sortColumnSelectedValue.ToString()))
                    {
                        sortColumnSelectedValue = null;
                    }

                    bgw.RunWorkerAsync(sortColumnSelectedValue);
                    return;
                }
            }

            if (tableViewInformationObject != null && ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
            {
                TableInformation ti = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
                // The worker receives these four values in this order.
                object[] objs = new object[] { ti.KeyValue, ti.SortField, ti.SortValue, ti.KeyField };
                bgw.RunWorkerAsync(objs);
            }
            else
            {
                bgw.RunWorkerAsync(null);
            }
        }
        #endregion

        #region "Code"

        /// <summary>
        /// With alternate marking, any marked-field value above zero counts as marked; a value of
        /// 3, for example, is marked. Otherwise MarkTools.IsFieldMarked checks the field value
        /// against the current user's MarkingId.
        /// </summary>
        bool IsRowMarked(DataRow row)
        {
            if (TableViewInformation.TableInformation.UseAlternateMarking)
            {
                return DataTools.ToType<int>(row[tableViewInformationObject.MarkedFieldName]) > 0;
            }
            else
            {
                return MarkTools.IsFieldMarked(DataTools.ToType<int>(row[tableViewInformationObject.MarkedFieldName]), user.MarkingId);
            }
        }
        #endregion
    }
}
