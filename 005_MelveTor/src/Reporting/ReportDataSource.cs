/*
 * Builds and runs the data queries behind a report view, then prepares the loaded rows for
 * printing. In normal mode, FillDataSet gets one SELECT per non-excluded table from
 * GenerateReportQueryString, which builds each through GetTableSelectCommandText by merging
 * population, filter and caller-supplied WHERE text. It fills the view's DataSet in one adapter
 * call, then fills the helper tables, swaps index-based integer codes for strings and checks for
 * an empty result. In virtual mode, InitializeVirtualDataSource runs a subclass-built insert into
 * ReportBatchTable under ReportBatchGuid, and ClearVirtualReportValues deletes those rows. The
 * filling flags and the adapter and insert-command fields let CancelReportRun cancel whichever
 * command is live, while SkipRecord evaluates non-query filters row by row in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using MelveTor.Data.SqlClient;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Tools;

namespace MelveTor.Reporting
{

    /// <summary>
    /// Works on the DataSet held by ReportView rather than a copy of its own; Dispose disposes that
    /// DataSet and sets the view's reference to it to null, so the view's loaded data does not
    /// outlive this object.
    /// </summary>
    public class ReportDataSource : IDisposable
    {
        #region Public Events
        
        /// <summary>
        /// Raised from GetTableSelectCommandText after GetOrderByStatement, with the clause passed
        /// by ref so a handler can replace or extend the ORDER BY text for the given table; the
        /// final text is stored in CurrentOrderBy.
        /// </summary>
        public event OnGetOrderByClauseEvent GetOrderByClause;
        /// <summary>
        /// Raised after GetAdditionalWhereClause with the clause passed by ref; whatever the
        /// handler leaves becomes the additional WHERE part for that table and is stored in
        /// CurrentWhereClause.
        /// </summary>
        public event OnGetWhereClauseEvent GetWhereClause;
        /// <summary>
        /// Raised at the end of OnModifyDataBeforePrint, after the helper tables are filled and
        /// index codes are swapped, so handlers see the finished data.
        /// </summary>
        public event OnModifyDataBeforePrintEvent ModifyDataBeforePrint;
        /// <summary>
        /// Consulted by CheckForEmptyDataSet only when a data-member table is named and present; a
        /// false return reports the data set as empty before any row count is looked at.
        /// </summary>
        public event OnCheckForEmptyDataSetEvent CustomCheckForEmptyDataSet;

        #endregion Public Events

        #region Private Fields

        /// <summary>
        /// Holds the batch insert command while InitializeVirtualDataSource runs it, so
        /// CancelReportRun can reach it; set back to null after the command's using block ends.
        /// </summary>
        private LorreviaCommand insertBatchRecordsCommand = null;
        /// <summary>
        /// Lambda that reads ConnectionInformation at call time, so it follows whatever the report
        /// view returns at that moment rather than a value captured in the constructor.
        /// </summary>
        private GetConnectionInformationDelegate getConnectionInformationDelegate = null;
        /// <summary>
        /// Holds the adapter during FillDataSet's load and is set back to null after a completed
        /// fill; CancelReportRun cancels its SelectCommand while fillingDataSet is true.
        /// </summary>
        private LorreviaDataAdapter adapter = null;
        /// <summary>
        /// Set around adapter.Fill in FillDataSet; CancelReportRun checks it together with the
        /// adapter before cancelling the select command.
        /// </summary>
        private bool fillingDataSet = false;
        /// <summary>
        /// Set around the batch insert's ExecuteNonQuery and cleared in the catch block as well, so
        /// a failed insert does not leave CancelReportRun thinking the insert is still running.
        /// </summary>
        private bool fillingBatchTable = false;

        #endregion Private Fields

        #region Public Members

        /// <summary>
        /// Public field backing UserCancelledReport; CancelReportRun sets it to true and no code in
        /// this class sets it back to false.
        /// </summary>
        public bool _UserCancelledReport = false;
        public bool UserCancelledReport
        {
            get { return _UserCancelledReport; }
        }

        private bool _ProcessDeletedRows = false;
        public bool ProcessDeletedRows
        {
            get { return _ProcessDeletedRows; }
            set
            {
                // The setters in this class raise no notifications, so this early return only
                // skips assigning an unchanged value.
                if (_ProcessDeletedRows == value) return;
                _ProcessDeletedRows = value;
            }
        }

        /// <summary>
        /// When true, GetFieldsToSwapForTable adds a parallel Key_String column instead of
        /// replacing the integer column, and SwapIndexFields records bindings in
        /// IndexBasedFieldsToSwapBindings instead of building reverse lookups.
        /// </summary>
        private bool _CreateNewStringColumnForIndexValues = false;
        public bool CreateNewStringColumnForIndexValues
        {
            get { return _CreateNewStringColumnForIndexValues; }
            set
            {
                if (_CreateNewStringColumnForIndexValues == value) return;
                _CreateNewStringColumnForIndexValues = value;
            }
        }

        /// <summary>
        /// Created in the constructor and disposed in Dispose; supplies the filter manager used for
        /// the master filter clause and the non-query filters used by SkipRecord.
        /// </summary>
        private ReportDataSourceFilterOptions _FilterOptions;
        public ReportDataSourceFilterOptions FilterOptions
        {
            get { return _FilterOptions; }
        }

        /// <summary>
        /// Chooses whether FillDataSet restores the cleared column expressions before or after the
        /// modify-data step; when false, handlers in that step work on columns whose expressions
        /// are still cleared.
        /// </summary>
        private bool _RestoreExpressionsBeforeModifyData = false;
        public bool RestoreExpressionsBeforeModifyData
        {
            get { return _RestoreExpressionsBeforeModifyData; }
            set
            {
                if (_RestoreExpressionsBeforeModifyData == value) return;
                _RestoreExpressionsBeforeModifyData = value;
            }
        }

        private bool _VirtualReportNeedsDataRowForHeaders = false;
        public bool VirtualReportNeedsDataRowForHeaders
        {
            get { return _VirtualReportNeedsDataRowForHeaders; }
            set
            {
                if (_VirtualReportNeedsDataRowForHeaders == value) return;
                _VirtualReportNeedsDataRowForHeaders = value;
            }
        }

        private bool _UpdatingReportGroupInfo = false;
        public bool UpdatingReportGroupInfo
        {
            get { return _UpdatingReportGroupInfo; }
            set
            {
                if (_UpdatingReportGroupInfo == value) return;
                _UpdatingReportGroupInfo = value;
            }
        }

        /// <summary>
        /// When true, SwapIndexBasedValuesWithStrings hands off to DoAlternateSwapMethod, which
        /// finds index-based columns by a Table_Field naming pattern instead of by each table's own
        /// index-column information.
        /// </summary>
        private bool _PrefixTableNameOnIndexBasedColumnReplacement = false;
        public bool PrefixTableNameOnIndexBasedColumnReplacement
        {
            get { return _PrefixTableNameOnIndexBasedColumnReplacement; }
            set
            {
                if (_PrefixTableNameOnIndexBasedColumnReplacement == value) return;
                _PrefixTableNameOnIndexBasedColumnReplacement = value;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets connection information for the DataView.
        /// </summary>
        public DatabaseConnectionInformation ConnectionInformation
        {
            // Returns null when no report view is attached, which is the case after Dispose clears
            // _ReportView; callers such as ClearVirtualReportValues check for this.
            get
            {
                if (this._ReportView != null)
                { return this._ReportView.ConnectionInformation; }
                else
                { return null; }
            }
        }

        public ApplicationDatabaseSettings AppDatabaseSettings
        {
            get
            {
                if (_ReportView != null)
                { return _ReportView.AppDatabaseSettings; }
                else
                { return null; }
            }
        }

        private IReportView _ReportView = null;
        public IReportView ReportView
        {
            get { return _ReportView; }
        }

        private LorreviaProvider _Provider = null;
        public LorreviaProvider Provider
        {
            get { return _Provider; }
        }

        /// <summary>
        /// Tables named here are left out of the generated queries and the adapter's table
        /// mappings; the constructor seeds three helper tables, and GenerateReportQueryString adds
        /// any table whose SELECT prefix comes back empty.
        /// </summary>
        private List<string> _ExcludeTables = new List<string>();
        public List<string> ExcludeTables
        {
            get { return _ExcludeTables; }
        }

        private bool _AssumeReportDataAlreadySortedForGroups = false;

        public bool AssumeReportDataAlreadySortedForGroups
        {
            get { return _AssumeReportDataAlreadySortedForGroups; }
            set
            {
                if (_AssumeReportDataAlreadySortedForGroups == value) return;
                _AssumeReportDataAlreadySortedForGroups = value;
            }
        }


        /// <summary>
        /// Read through UseVirtualMode, which subclasses can override; when virtual mode is on,
        /// FillDataSet returns success without loading anything.
        /// </summary>
        private bool _VirtualMode = false;
        public bool VirtualMode
        {
            get { return _VirtualMode; }
            set
            {
                if (_VirtualMode == value) return;
                _VirtualMode = value;
            }
        }

        /// <summary>
        /// Row count stored under the current batch GUID; set by InitializeVirtualDataSource,
        /// zeroed when initializing or clearing, and used by CheckForEmptyDataSet in virtual mode.
        /// </summary>
        private int _VirtualRecordCount = 0;
        public int VirtualRecordCount
        {
            get { return _VirtualRecordCount; }
            set { _VirtualRecordCount = value; }
        }

        private int _VirtualBatchSize = 1000;
        public int VirtualBatchSize
        {
            get { return _VirtualBatchSize; }
            set
            {
                if (_VirtualBatchSize == value) return;
                _VirtualBatchSize = value;
            }
        }

        /// <summary>
        /// Start of the current virtual window; SetVirtualPosition sets it together with the end
        /// index, and ClearVirtualReportValues resets both to 0.
        /// </summary>
        private int _CurrentVirtualStartIndex = 0;
        public int CurrentVirtualStartIndex
        {
            get { return _CurrentVirtualStartIndex; }
            protected set
            {
                if (_CurrentVirtualStartIndex == value) return;
                _CurrentVirtualStartIndex = value;
            }
        }

        private int _CurrentVirtualEndIndex = 0;
        public int CurrentVirtualEndIndex
        {
            get { return _CurrentVirtualEndIndex; }
            protected set
            {
                if (_CurrentVirtualEndIndex == value) return;
                _CurrentVirtualEndIndex = value;
            }
        }


        /// <summary>
        /// Makes InitializeVirtualDataSource return at once after a successful run, so the batch
        /// insert is not repeated; ClearVirtualReportValues clears it so the next call rebuilds the
        /// batch.
        /// </summary>
        private bool _VirtualDataSourceInitialized = false;
        public bool VirtualDataSourceInitialized
        {
            get { return _VirtualDataSourceInitialized; }
            protected set
            {
                if (_VirtualDataSourceInitialized == value) return;
                _VirtualDataSourceInitialized = value;
            }
        }

        private bool _DidInitialDatasetClear = false;
        public bool DidInitialDatasetClear
        {
            get { return _DidInitialDatasetClear; }
            set
            {
                if (_DidInitialDatasetClear == value) return;
                _DidInitialDatasetClear = value;
            }
        }


        /// <summary>
        /// Defaults to true, so FillDataSet lifts the MaxLength limit on every loaded column,
        /// letting later steps write strings longer than the width of the source column.
        /// </summary>
        private bool _RemoveColumnMaxLength = true;
        public bool RemoveColumnMaxLength
        {
            get { return _RemoveColumnMaxLength; }
            set
            {
                if (_RemoveColumnMaxLength == value) return;
                _RemoveColumnMaxLength = value;
            }
        }

        /// <summary>
        /// Identifies this report's rows in ReportBatchTable; Guid.Empty means no batch yet,
        /// InitializeVirtualDataSource creates a new GUID in that case, and a successful
        /// ClearVirtualReportValues resets it to Guid.Empty.
        /// </summary>
        private Guid _ReportBatchGuid = Guid.Empty;
        public Guid ReportBatchGuid
        {
            get { return _ReportBatchGuid; }
            set
            {
                if (_ReportBatchGuid == value) return;
                _ReportBatchGuid = value;
            }
        }


        /// <summary>
        /// Overwritten for each table by GetTableSelectCommandText, so after a multi-table query is
        /// built it holds the additional WHERE text of the last table processed.
        /// </summary>
        private string _CurrentWhereClause = string.Empty;
        public string CurrentWhereClause
        {
            get
            {
                return _CurrentWhereClause;
            }
        }

        private string _CurrentOrderBy = string.Empty;
        public string CurrentOrderBy
        {
            get
            {
                return _CurrentOrderBy;
            }
        }

        private DataSet _CurrentDataSetSchema = null;
        public DataSet CurrentDataSetSchema
        {
            get { return _CurrentDataSetSchema; }
        }

        /// <summary>
        /// When true, a filter condition whose test set has no live rows is left out of the
        /// condition results instead of being recorded as false.
        /// </summary>
        private bool _ContinueIfTestFilterRowsEqualsZero = false;
        public bool ContinueIfTestFilterRowsEqualsZero
        {
            get { return _ContinueIfTestFilterRowsEqualsZero; }
            set
            {
                if (_ContinueIfTestFilterRowsEqualsZero == value) return;
                _ContinueIfTestFilterRowsEqualsZero = value;
            }
        }

        public LorreviaDataAdapter Adapter
        {
            get { return adapter; }
            set
            {
                if (adapter == value) return;
                adapter = value;
            }
        }

        public bool FillingDataSet
        {
            get { return fillingDataSet; }
            set
            {
                if (fillingDataSet == value) return;
                fillingDataSet = value;
            }
        }

        public bool FillingBatchTable
        {
            get { return fillingBatchTable; }
            set
            {
                if (fillingBatchTable == value) return;
                fillingBatchTable = value;
            }
        }

        public bool SkipConstraintEnforcement { get; set; }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Picks the provider from the view's database and application type, falling back to a SQL
        /// Server provider when the view has no connection information; reportView must not be null
        /// since it is dereferenced here.
        /// </summary>
        public ReportDataSource(IReportView reportView)
        {
            this._ReportView = reportView;

            _FilterOptions = new ReportDataSourceFilterOptions(reportView);
            // The filter options call back through this handler into
            // OnReportDataTableFiltersRequested, so subclasses decide which tables offer filters.
            _FilterOptions.ReportDataTableFiltersRequested += _FilterOptions_ReportDataTableFiltersRequested;

            if (ReportView.ConnectionInformation != null)
            { _Provider = LorreviaProviderFactory.GetProvider(ReportView.ConnectionInformation.DBType, ReportView.ConnectionInformation.ApplicationType); }
            else
            { _Provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL); }

            // Helper tables that are filled in code rather than queried; DialogFields is also the
            // one table left untouched when tables are cleared between virtual batches.
            ExcludeTables.Add("UnitInformation");
            ExcludeTables.Add("SystemInformation");
            ExcludeTables.Add("DialogFields");

            getConnectionInformationDelegate = () => ConnectionInformation;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Stores both window bounds directly, bypassing the protected setters, and applies no
        /// range check, so an end below the start is kept as given.
        /// </summary>
        public void SetVirtualPosition(int startIndex, int endIndex)
        {
            this._CurrentVirtualStartIndex = startIndex;
            this._CurrentVirtualEndIndex = endIndex;
        }

        /// <summary>
        /// Resets the counters and window first, then deletes this batch's rows from
        /// ReportBatchTable in its own transaction. On failure it rolls back and returns, so
        /// ReportBatchGuid keeps its value; after a successful delete the GUID is set to Guid.Empty
        /// so the next initialize creates a new one. Without connection information no rows are
        /// deleted and the GUID is also kept.
        /// </summary>
        public virtual void ClearVirtualReportValues()
        {
            _VirtualRecordCount = 0;
            this._VirtualDataSourceInitialized = false;

            this._CurrentVirtualStartIndex = 0;
            this._CurrentVirtualEndIndex = 0;

            if (ConnectionInformation == null) return;

            // DelimitEqual builds the provider-specific condition matching BatchGUID to the
            // current GUID, so only this report's batch rows are removed.
            string sqlCommand = string.Format("DELETE FROM ReportBatchTable WHERE {0}",
                Provider.DelimitEqual("BatchGUID", ReportBatchGuid));

            // Appends a 400-second connect timeout to the stored connection string, for this
            // delete only.
            string connectionString = ConnectionInformation.ConnectionString + "; Connect Timeout=400";
            using (LorreviaConnection conn = new LorreviaConnection(ConnectionInformation.DBType, connectionString))
            {
                conn.Open();

                IDbTransaction transToUse = conn.BeginTransaction();
                try
                {
                    DataTools.ExecuteNonQuery(conn, transToUse, sqlCommand);
                    transToUse.Commit();
                }
                catch (Exception)
                {
                    transToUse.Rollback();
                    return;
                }
            }

            _ReportBatchGuid = Guid.Empty;
        }

        /// <summary>
        /// Returns true at once if already initialized. Otherwise it ensures a batch GUID, asks the
        /// subclass for the insert SQL, and runs the insert and a row count inside one transaction.
        /// Success sets VirtualRecordCount and the initialized flag; any exception, including a
        /// cancel from CancelReportRun, rolls back and leaves the method returning false. An empty
        /// insert string counts as success with zero records.
        /// </summary>
        public virtual bool InitializeVirtualDataSource()
        {
            if (this._VirtualDataSourceInitialized) return this._VirtualDataSourceInitialized;

            this._VirtualDataSourceInitialized = false;
            if (_ReportBatchGuid == Guid.Empty)
            {
                _ReportBatchGuid = Guid.NewGuid();
            }
            _VirtualRecordCount = 0;

            string strCmd = string.Empty;
            OnGenerateBatchTableInsertCommand(ref strCmd);

            if (string.IsNullOrEmpty(strCmd))
            {
                _VirtualDataSourceInitialized = true;
                return true;
            }

            // Uses a 600-second connect timeout; the insert's CommandTimeout is later set from
            // conn.ConnectionTimeout, so the same 600 seconds also bounds the insert itself.
            string connectionString = ConnectionInformation.ConnectionString + "; Connect Timeout=600";
            using (LorreviaConnection conn = new LorreviaConnection(ConnectionInformation.DBType, connectionString))
            {
                conn.Open();

                // The text is lower-cased first, so any casing of WITH (NOEXPAND) triggers
                // DataTools.SetIndexedViewSettings on the connection, which runs before the
                // transaction begins.
                if (strCmd.ToLower().Contains("with (noexpand)"))
                {
                    DataTools.SetIndexedViewSettings(conn);
                }

                IDbTransaction transToUse = conn.BeginTransaction();
                try
                {
                    // The command lives in a field while it runs so CancelReportRun can cancel it;
                    // fillingBatchTable brackets just the ExecuteNonQuery call.
                    using (insertBatchRecordsCommand = new LorreviaCommand(conn.Provider.DatabaseType, strCmd, conn, transToUse))
                    {
                        insertBatchRecordsCommand.CommandText = strCmd;
                        insertBatchRecordsCommand.CommandTimeout = conn.ConnectionTimeout;
                        fillingBatchTable = true;
                        insertBatchRecordsCommand.ExecuteNonQuery();
                        fillingBatchTable = false;
                    }
                    insertBatchRecordsCommand = null;

                    // Counts the rows stored under this GUID inside the same transaction, so the
                    // uncommitted insert is visible to the count; NOLOCK reads without waiting on
                    // row locks.
                    string queryString = string.Format("SELECT Count(1) FROM ReportBatchTable WITH (NOLOCK) WHERE {0}={1}",
                        Provider.DelimitColumn("ReportBatchTable", "batchGuid"),
                        Provider.DelimitValue(_ReportBatchGuid));
                    _VirtualRecordCount = DataTools.ToType<int>(DataTools.ExecuteScalar(conn, transToUse, queryString));
                    transToUse.Commit();
                    _VirtualDataSourceInitialized = true;
                }
                catch (Exception)
                {
                    fillingBatchTable = false;
                    transToUse.Rollback();
                }
            }

            return _VirtualDataSourceInitialized;
        }

        /// <summary>
        /// Hook for subclasses to write the batch insert SQL; leaving the string empty makes
        /// InitializeVirtualDataSource succeed without touching the database.
        /// </summary>
        public virtual void OnGenerateBatchTableInsertCommand(ref string insertCommandString) { }

        public virtual void OnLoadVirtualBatchOfData(LoadVirtualBatchOfDataArgs e)
        { }

        /// <summary>
        /// Set by SwapIndexBasedValuesWithStrings so swapping runs once; ResetForIndexSwapping must
        /// be called before another load's codes can be swapped, otherwise the swap is silently
        /// skipped.
        /// </summary>
        bool alreadySwapped = false;
        public void ResetForIndexSwapping()
        {
            alreadySwapped = false;
        }

        /// <summary>
        /// Clears rows from every table except DialogFields, whose name is compared
        /// case-insensitively, so dialog values survive between batches.
        /// </summary>
        public virtual void OnClearDataSetForNewVirtualBatchOfData(bool initialClear)
        {
            foreach (DataTable tbl in ReportView.ReportDataSet.Tables)
            {
                if (tbl.TableName.Equals("DialogFields", StringComparison.InvariantCultureIgnoreCase))
                { continue; }
                tbl.Clear();
            }
        }

        public virtual void FinishedGroupingData()
        {
        }

        /// <summary>
        /// Joins one SELECT per non-excluded table with " ; " separators in the DataSet's table
        /// order, which AddTableMappings relies on when it maps Table, Table1 and so on back to
        /// names. A table whose select prefix is empty is added to ExcludeTables, so the mapping
        /// step skips it as well. Example: tables A and B give "SELECT ...A... ; SELECT ...B... ;
        /// ".
        /// </summary>
        public virtual string GenerateReportQueryString()
        {
            StringBuilder sbQueryString = new StringBuilder();

            foreach (DataTable table in ReportView.ReportDataSet.Tables)
            {
                if (!ExcludeTables.Contains(table.TableName))
                {
                    string tableSelectFromStatement = GetSelectFromStatement(table);
                    if (string.IsNullOrEmpty(tableSelectFromStatement))
                    {
                        if (!ExcludeTables.Contains(table.TableName))
                        { ExcludeTables.Add(table.TableName); }
                        continue;
                    }

                    string tableCmdText = GetTableSelectCommandText(string.Empty, table);
                    if (!string.IsNullOrEmpty(tableCmdText.Replace(" ", "")))  // Avoid sending a command string with nothing but "; ".
                    { sbQueryString.Append(tableCmdText + " ; "); }
                }
            }

            return sbQueryString.ToString();
        }

        /// <summary>
        /// Turns the master table's select into a count by keeping the text from the last FROM
        /// onward; for a prefix like "SELECT x.* FROM x" the result is "SELECT COUNT( 1 ) FROM x".
        /// A prefix containing no FROM makes LastIndexOf return -1, and Substring then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public virtual string GetSqlRecordCountQueryString()
        {
            string qs = GetSelectFromStatement(ReportView.MasterDataTable);
            qs = "SELECT COUNT( 1 ) " + qs.Substring(qs.LastIndexOf("FROM"));

            return qs;
        }

        /// <summary>
        /// Virtual so subclasses can decide on virtual mode from more than the flag; FillDataSet
        /// and CheckForEmptyDataSet both decide through this method.
        /// </summary>
        public virtual bool UseVirtualMode()
        {
            return VirtualMode;
        }


        /// <summary>
        /// The order of steps matters: clear, turn off constraints and begin loading, snapshot the
        /// schema, strip column expressions, fill in one round trip, run the modify step, restore
        /// expressions, lift MaxLength, end loading, allow nulls on every column, turn constraints
        /// back on, then check for empty data. Expressions are removed because ADO.NET rejects
        /// writes to a column while it has an expression.
        /// </summary>
        public virtual ErrorCode FillDataSet()
        {
            if (UseVirtualMode())
            {
                // Virtual mode reports success without touching the DataSet; rows come in through
                // the virtual batch hooks instead.
                return new ErrorCode(true);
            }

            ErrorCode ec = new ErrorCode(true);

            ReportView.ReportDataSet.Clear();

            // Constraints stay off until the end so partially loaded related tables and the later
            // column changes do not trip key or not-null checks along the way.
            ReportView.ReportDataSet.EnforceConstraints = false;
            foreach (DataTable table in ReportView.ReportDataSet.Tables)
            {
                table.BeginLoadData();
            }

            // Schema-only clone taken before expressions are stripped, so CurrentDataSetSchema
            // still carries the original column expressions.
            this._CurrentDataSetSchema = ReportView.ReportDataSet.Clone();

            //Clear any calculated fields
            Dictionary<DataColumn, string> columnExpressions = new Dictionary<DataColumn, string>();
            // Keyed by the DataColumn object rather than its name, so each saved expression goes
            // back to the same column even after GetFieldsToSwapForTable renames it to Key_Index.
            foreach (DataTable table in ReportView.ReportDataSet.Tables)
            {
                foreach (DataColumn col in table.Columns)
                {
                    if (!string.IsNullOrEmpty(col.Expression))
                    {
                        columnExpressions[col] = col.Expression;
                        col.Expression = string.Empty;
                    }
                }
            }

            try
            {
                // Same 400-second connect timeout as the batch delete, and the select command's
                // timeout is set to 400 seconds below.
                string connectionString = ConnectionInformation.ConnectionString + "; Connect Timeout=400";
                using (LorreviaConnection conn = new LorreviaConnection(ConnectionInformation.DBType, connectionString))
                {
                    conn.Open();

                    // The adapter receives every table's SELECT in one batch; AddTableMappings
                    // must run before Fill so each result set lands in the table it was built for.
                    adapter = new LorreviaDataAdapter(ConnectionInformation.DBType, GenerateReportQueryString(), conn);
                    AddTableMappings(adapter);

                    adapter.SelectCommand.CommandTimeout = 400;

                    fillingDataSet = true;

                    // An empty batch skips Fill entirely, leaving the cleared tables empty for the
                    // later empty-data check.
                    if (!string.IsNullOrEmpty(adapter.SelectCommand.CommandText))
                    { adapter.Fill(ReportView.ReportDataSet); }
                    
                    fillingDataSet = false;

                    adapter = null;
                }
            }
            catch (Exception ex)
            {
                // A cancel from CancelReportRun surfaces as an exception with this message text.
                // The early return restores the cleared expressions, load state and constraints.
                if (ex.Message.Contains("Operation cancelled by user."))
                {
                    foreach (KeyValuePair<DataColumn, string> kvp in columnExpressions)
                    {
                        kvp.Key.Expression = kvp.Value;
                    }

                    foreach (DataTable table in ReportView.ReportDataSet.Tables)
                    {
                        table.EndLoadData();
                    }

                    ReportView.ReportDataSet.EnforceConstraints = true;

                    return new ErrorCode(false, "aborted");
                }
                else
                    
                { ec.CombineErrorCode(new ErrorCode(false, "Error loading report data.", ex.Message)); }
            }

            // Reached after a completed load or after a non-cancel error, which was combined into
            // ec above. With RestoreExpressionsBeforeModifyData set, expressions return now so the
            // modify step sees computed values; otherwise they return after it.
            if (RestoreExpressionsBeforeModifyData)
            {
                foreach (KeyValuePair<DataColumn, string> kvp in columnExpressions)
                {
                    kvp.Key.Expression = kvp.Value;
                }
            }


            // Only a successful load runs the modify steps: first this class's path (helper
            // tables, index swap, event), then the view's own OnModifyDataBeforePrint.
            if (ec.Success)
            { OnModifyDataBeforePrint(); }

            if (ec.Success)
            { ReportView.OnModifyDataBeforePrint(); } // Call override for existing code that relies on that method instead

            if (!RestoreExpressionsBeforeModifyData)
            {
                //Restore any calculated fields
                foreach (KeyValuePair<DataColumn, string> kvp in columnExpressions)
                {
                    kvp.Key.Expression = kvp.Value;
                }
            }

            if (RemoveColumnMaxLength)
            {
                foreach (DataTable table in ReportView.ReportDataSet.Tables)
                {
                    foreach (DataColumn col in table.Columns)
                    {
                        // -1 is the DataColumn value for no length limit, so swapped strings such
                        // as long enum names fit regardless of the source width.
                        if (col.MaxLength > 0)
                        { col.MaxLength = -1; }
                    }
                }
            }

            foreach (DataTable table in ReportView.ReportDataSet.Tables)
            {
                table.EndLoadData();
            }

            //Set all columns to allow null to get ready for modifying datatables as needed.
            foreach(DataTable tbl in this.ReportView.ReportDataSet.Tables)
            {
                foreach (DataColumn col in tbl.Columns)
                {
                    col.AllowDBNull = true;
                }
            }
            
            // Turned back on after nulls were allowed everywhere, so the remaining constraints
            // such as unique keys are checked here; this throws if the loaded or modified rows
            // violate them.
            ReportView.ReportDataSet.EnforceConstraints = true;

            // The empty-data check is skipped for population value 5, the same value that adds TOP
            // 50 in GetSelectFromStatement and drops the filter clause in
            // GetMasterTableWhereClauses.
            if (ec.Success && this.ReportView.ReportOptions.ReportPopulationValue != 5)
            { if (!CheckForEmptyDataSet()) ec.CombineErrorCode(new ErrorCode(false, ReportView.FailOnEmptyDataSetMessage)); }

            return ec;
        }

        /// <summary>
        /// Runs the defaults before raising the event, so handlers see filled helper tables and
        /// already swapped strings.
        /// </summary>
        public virtual void OnModifyDataBeforePrint()
        {
            DefaultModifyDataBeforePrint();

            if (ModifyDataBeforePrint != null)
            {
                ModifyDataBeforePrint(this, ReportView.ReportDataSet);
            }
        }

        /// <summary>
        /// Helper tables first, then the swap; the swap's alreadySwapped guard keeps a second call
        /// from trying to look up strings that were already swapped.
        /// </summary>
        protected void DefaultModifyDataBeforePrint()
        {
            FillUnitInformationTable();
            FillSystemInformationTable();

            SwapIndexBasedValuesWithStrings();
        }

        /// <summary>
        /// Returns true, meaning not empty, unless the view asks to fail on empty data. With no
        /// data member, any table other than the two information tables having rows passes. A named
        /// data member missing from the DataSet passes too. Otherwise the custom handler can report
        /// empty, then virtual mode checks VirtualRecordCount and normal mode the data-member
        /// table's row count.
        /// </summary>
        public virtual bool CheckForEmptyDataSet()
        {
            if ((ReportView != null) && (ReportView.FailOnEmptyDataSet))
            {
                if (string.IsNullOrEmpty(ReportView.GetDataMemberTableName()))
                {
                    foreach (DataTable tbl in ReportView.ReportDataSet.Tables)
                    {
                        if (tbl.TableName.Equals("SystemInformation", StringComparison.InvariantCultureIgnoreCase)) continue;
                        if (tbl.TableName.Equals("UnitInformation", StringComparison.InvariantCultureIgnoreCase)) continue;

                        if (tbl.Rows.Count > 0) return true;
                    }
                    return false;
                }

                if (!ReportView.ReportDataSet.Tables.Contains(ReportView.GetDataMemberTableName()))
                {
                    return true;
                }

                if (CustomCheckForEmptyDataSet != null)
                {
                    bool ret = CustomCheckForEmptyDataSet(ReportView.GetDataMemberTableName(), ReportView.ReportDataSet);
                    if (!ret)
                        return false;
                }

                if (UseVirtualMode())
                {
                    return VirtualRecordCount > 0;
                }

                return ReportView.ReportDataSet.Tables[ReportView.GetDataMemberTableName()].Rows.Count > 0;
            }
            return true;
        }

        /// <summary>
        /// Base version adds no ORDER BY; subclasses supply one per table, and the GetOrderByClause
        /// event can still change it afterwards.
        /// </summary>
        public virtual string GetOrderByStatement(DataTable table)
        {
            return string.Empty;
        }

        /// <summary>
        /// Base version adds no extra condition; the text returned must not start with WHERE,
        /// because GetTableSelectCommandText inserts its own.
        /// </summary>
        public virtual string GetAdditionalWhereClause(DataTable table)
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds "SELECT t.* FROM t" with provider delimiting of the table name; population value
        /// 5 adds TOP 50, and a missing ReportOptions falls back to the plain form.
        /// </summary>
        public virtual string GetSelectFromStatement(DataTable table)
        {
            if (ReportView.ReportOptions == null)
            {
                return "SELECT " + Provider.DelimitColumn(table.TableName) + ".* FROM " + Provider.DelimitColumn(table.TableName);
            }

            if (ReportView.ReportOptions.ReportPopulationValue == 5)
            {
                return "SELECT TOP 50 " + Provider.DelimitColumn(table.TableName) + ".* FROM " + Provider.DelimitColumn(table.TableName);
            }
            else
            {
                return "SELECT " + Provider.DelimitColumn(table.TableName) + ".* FROM " + Provider.DelimitColumn(table.TableName);
            }
        }

        /// <summary>
        /// Only the block, current-record, marked-records and range populations get a population
        /// clause from PopulationPickerObject. When table-view filters apply and the master table
        /// has its own clause, a leading WHERE is stripped and the two are joined: population
        /// "WHERE Id = 5" with view clause "Active = 1" becomes "WHERE ( Active = 1 ) AND ( Id = 5
        /// )". ReportOptions must not be null here.
        /// </summary>
        public virtual string GetMasterTableWhereClause()
        {
            string whereClause = string.Empty;
            Population population = ReportView.ReportOptions.ReportPopulation;

            // build the where clause for this report
            if ((population == Population.Block) ||
                (population == Population.CurrentRecord) ||
                (population == Population.MarkedRecords) ||
                (population == Population.Range))
            {
                // this creates the default view where clause
                PopulationPickerObject.GetPopulationWhereClause(out whereClause, ReportView.MasterTableInformation, population, ReportView.UserMarkingId);
            }

            if (ReportView.ReportOptions.ApplyTableViewFiltersToPopulation && (this.ReportView.MasterTableInformation != null) && (!ReportView.MasterTableInformation.AdditionalWhereClause.IsNullOrEmpty()))
            {
                whereClause = whereClause.Trim();

                // The prefix check is done on lower-cased text, so "Where" and "WHERE" are
                // stripped alike.
                if (whereClause.ToLower().StartsWith("where"))
                {
                    whereClause = whereClause.Substring("where".Length, whereClause.Length - "where".Length).Trim();
                }

                if (string.IsNullOrEmpty(whereClause))
                {
                    whereClause = "WHERE " + ReportView.MasterTableInformation.AdditionalWhereClause;
                }
                else
                {
                    whereClause = "WHERE ( " + ReportView.MasterTableInformation.AdditionalWhereClause + " ) AND ( " + whereClause + " )";
                }
            }
            return whereClause;
        }

        /// <summary>
        /// Reloads the filter list only when it is empty, so repeated calls reuse the loaded
        /// filters, then asks the filter manager for this view's clause.
        /// </summary>
        public virtual string GetMasterTableFilterWhereClause()
        {
            string filterClause = string.Empty;
            if (FilterOptions.ReportFilterManager.ReportFilters.Count == 0)
            {
                FilterOptions.ReportFilterManager.ForceFilterListReload(ReportView.AdminConnectionInformation, ReportView.ConnectionInformation, ReportView.ApplicationType);
            }

            filterClause = FilterOptions.ReportFilterManager.GetFilterWhereClause(ReportView);
            return filterClause;
        }

        public virtual AdvancedSortData GetAdvancedSortData()
        {
            return new AdvancedSortData();
        }

        public virtual bool ColumnSupportsFilterOperator(DataColumn column, FilterOperatorType op)
        {
            return true;
        }

        /// <summary>
        /// Sets the cancel flag and cancels whichever command is live. A cancelled Fill reaches
        /// FillDataSet as an exception whose message is matched there and returns "aborted"; a
        /// cancelled batch insert is rolled back in InitializeVirtualDataSource's catch block.
        /// </summary>
        public virtual void CancelReportRun()
        {
            _UserCancelledReport = true;
            if (fillingDataSet && adapter != null && adapter.SelectCommand != null)
            {
                adapter.SelectCommand.Cancel();
            }

            if (fillingBatchTable && insertBatchRecordsCommand != null)
            {
                insertBatchRecordsCommand.Cancel();
            }
        }

        #region Default Property Values

        /// <summary>
        /// Returns false, keeping the row, when there are no non-query filters. Each filter adds
        /// one result through TestReportFilter, and the results are combined with the collection's
        /// operator. With Any and results [false, true] the row is kept; with All it is skipped. An
        /// empty result list keeps the row under All and skips it under Any, and any other operator
        /// leaves skipRecord true.
        /// </summary>
        public bool SkipRecord(DataRow dataRow)
        {
            if (!FilterOptions.NonQueryReportFilters.HasNonQueryFilters) return false;

            bool skipRecord = true;

            bool hasAllTrue = true;
            bool hasOneTrue = false;
            
            List<bool> overallResults = new List<bool>();

            List<bool> conditionResults = new List<bool>();

            foreach (ReportFilter filter in FilterOptions.NonQueryReportFilters.ReportFilters)
            {
                TestReportFilter(dataRow, overallResults, conditionResults, ref hasAllTrue, ref hasOneTrue, filter);
            }

            // TestReportFilter overwrote the ref flags for each filter, so they are reset here and
            // recomputed from the per-filter results.
            hasAllTrue = true; hasOneTrue = false;
            foreach (bool b in overallResults)
            {
                if (!b)
                    hasAllTrue = false;
                else
                    hasOneTrue = true;
            }

            switch (FilterOptions.NonQueryReportFilters.FilterConditionOperator)
            {
                case FilterConditionOperator.All:
                    if (hasAllTrue)
                        skipRecord = false;
                    else
                        skipRecord = true;
                    break;
                case FilterConditionOperator.Any:
                    if (hasOneTrue)
                        skipRecord = false;
                    else
                        skipRecord = true;
                    break;
            }

            return skipRecord;
        }

        /// <summary>
        /// Looks up table information by name, falling back to the master table's, and returns null
        /// when neither matches or no column qualifies. A column qualifies when it is index-based,
        /// has a string type other than None and exists in the DataSet table. With modifyDataSet
        /// false it only lists column-to-strings pairs; with true it also reshapes the table in one
        /// of two ways. Result keys are case-insensitive.
        /// </summary>
        public virtual Dictionary<string, string[]> GetFieldsToSwapForTable(string currentTable, bool modifyDataSet)
        {
            TableInformation tableInformation = null;

            if (ReportView.TableInformationDictionary != null && ReportView.TableInformationDictionary.ContainsKey(currentTable))
            {
                tableInformation = ReportView.TableInformationDictionary[currentTable];
            }

            if (tableInformation == null)
            {
                if ((ReportView.MasterTableInformation != null) && (ReportView.MasterTableInformation.TableName == currentTable))
                { tableInformation = ReportView.MasterTableInformation; }
            }

            if (tableInformation == null) return null;

            Dictionary<string, string[]> indexBased = null;
            foreach (string key in tableInformation.IndexColumns.Keys)
            {
                TableFieldInformation tfi = tableInformation.IndexColumns[key];
                if (tfi.IsIndexBasedField && (tfi.ColumnStringType != ColumnStringsTypes.None) && (ReportView.ReportDataSet.Tables[currentTable].Columns.Contains(key)))
                {
                    if (modifyDataSet)
                    {
                        // New-column mode: adds Key_String beside the integer column and copies
                        // each live row's code into it; SwapIndexFields later turns the code in
                        // Key_String into text, leaving the integer column untouched.
                        if (this.CreateNewStringColumnForIndexValues)
                        {
                            #region Create New Column
                            if (!ReportView.ReportDataSet.Tables[currentTable].Columns.Contains(key + "_String"))
                            {
                                DataColumn intColumn = ReportView.ReportDataSet.Tables[currentTable].Columns[key];
                                DataColumn newStringCol = new DataColumn(intColumn.ColumnName + "_String", typeof(string));
                                if (!intColumn.AllowDBNull) intColumn.AllowDBNull = true;
                                if (!newStringCol.AllowDBNull) newStringCol.AllowDBNull = true;
                                ReportView.ReportDataSet.Tables[currentTable].Columns.Add(newStringCol);
                            }
                            #endregion
                            if (ReportView.ReportDataSet.Tables[currentTable].Columns.Contains(key + "_String"))
                            {
                                foreach (DataRow row in ReportView.ReportDataSet.Tables[currentTable].Rows)
                                {
                                    if (row.RowState != DataRowState.Deleted)
                                    { row[key + "_String"] = row[key].ToType<int>(); }
                                }
                            }

                            #region Adding to DictReverse
                            if (indexBased == null)
                            {
                                indexBased = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
                            }
                            indexBased.Add(key + "_String", tfi.IndexBasedStringValues);
                            #endregion
                        }
                        else
                        {
                            // Replace mode: when the column is not yet a string, the integer
                            // column is renamed Key_Index and a new string column takes the
                            // original name, so report bindings on that name now get text. Each
                            // live row's code is copied over as text for the later lookup.
                            if (ReportView.ReportDataSet.Tables[currentTable].Columns[key].DataType != typeof(string))
                            {
                                DataColumn column = ReportView.ReportDataSet.Tables[currentTable].Columns[key];
                                DataColumn newColumn = new DataColumn(column.ColumnName, typeof(string));
                                // Renaming first frees the original name, so the Contains check
                                // below finds it free and the new column can take it.
                                column.ColumnName = column.ColumnName + "_Index";

                                if (!column.AllowDBNull) column.AllowDBNull = true;
                                if (!newColumn.AllowDBNull) newColumn.AllowDBNull = true;

                                // Check before adding the new column to the table and setting it later; otherwise an unhandled exception leaves no report to print or view.
                                if (!ReportView.ReportDataSet.Tables[currentTable].Columns.Contains(newColumn.ColumnName))
                                { ReportView.ReportDataSet.Tables[currentTable].Columns.Add(newColumn); }

                                foreach (DataRow row in ReportView.ReportDataSet.Tables[currentTable].Rows)
                                {
                                    if (row.RowState != DataRowState.Deleted)
                                    { row[newColumn] = row[column].ToString(); }
                                }
                            }
                            else
                            {
                                // When the column is already a string and a Key_Index companion
                                // exists, the companion is refreshed with the integer form of each
                                // live row's value.
                                if (ReportView.ReportDataSet.Tables[currentTable].Columns.Contains(key + "_Index"))
                                {
                                    foreach (DataRow row in ReportView.ReportDataSet.Tables[currentTable].Rows)
                                    {
                                        if (row.RowState != DataRowState.Deleted)
                                        { row[key + "_Index"] = row[key].ToType<int>(); }
                                    }
                                }
                            }

                            if (indexBased == null)
                            {
                                indexBased = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
                            }
                            indexBased.Add(key, tfi.IndexBasedStringValues);
                        }
                    }
                    else
                    {
                        // List-only mode: records the column and its strings without touching the
                        // table.
                        if (indexBased == null) { indexBased = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase); }
                        indexBased.Add(key, tfi.IndexBasedStringValues);
                    }
                }
            }
            return indexBased;
        }

        /// <summary>
        /// Runs once until ResetForIndexSwapping is called. Collects swap lists table by table,
        /// reshaping tables as GetFieldsToSwapForTable goes, then hands them all to SwapIndexFields
        /// in one call.
        /// </summary>
        public void SwapIndexBasedValuesWithStrings()
        {
            if (alreadySwapped) return;
            alreadySwapped = true;

            if (PrefixTableNameOnIndexBasedColumnReplacement)
            {
                DoAlternateSwapMethod();
                return;
            }

            Dictionary<string, Dictionary<string, string[]>> fieldsToSwap = new Dictionary<string, Dictionary<string, string[]>>();

            for (int t = 0; t < ReportView.ReportDataSet.Tables.Count; t++)
            {
                string currentTable = ReportView.ReportDataSet.Tables[t].TableName;
                Dictionary<string, string[]> indexBased = GetFieldsToSwapForTable(currentTable, true);
                if (indexBased != null)
                {
                    if (fieldsToSwap.ContainsKey(currentTable))
                    {
                        foreach (string col in indexBased.Keys)
                        {
                            fieldsToSwap[currentTable].Add(col, indexBased[col]);
                        }
                    }
                    else
                    {
                        fieldsToSwap.Add(currentTable, indexBased);
                    }
                }
            }
            SwapIndexFields(fieldsToSwap);
        }

        /// <summary>
        /// Writes one row from the application settings when the table exists, settings are present
        /// and the column count matches. Clearing first keeps the table at a single row across
        /// repeated loads. Any exception is swallowed so a failure here does not stop printing.
        /// </summary>
        public void FillUnitInformationTable()
        {
            if (ReportView.ReportDataSet.Tables.Contains("UnitInformation") == false)
            { return; }

            // Tables with another column count are left untouched, because the row below supplies
            // exactly ten values in a fixed order.
            if (ReportView.ReportDataSet.Tables["UnitInformation"].Columns.Count != 10)
            { return; }

            if (ReportView.AppDatabaseSettings == null)
            { return; }
            try
            {
                ReportView.ReportDataSet.Tables["UnitInformation"].Rows.Clear();
                ReportView.ReportDataSet.Tables["UnitInformation"].Rows.Add(new object[]
                    {ReportView.AppDatabaseSettings.UnitName,
                    ReportView.AppDatabaseSettings.UnitAddress,
                    ReportView.AppDatabaseSettings.UnitAddress2,
                    ReportView.AppDatabaseSettings.UnitAddress3,
                    ReportView.AppDatabaseSettings.UnitAddress4,
                    ReportView.AppDatabaseSettings.UnitPhone,
                    ReportView.AppDatabaseSettings.UnitFax,
                    ReportView.AppDatabaseSettings.UnitEmail,
                    ReportView.AppDatabaseSettings.UnitWebsite,
                    ReportView.AppDatabaseSettings.UnitFedID});
            }
            catch { /* Should not fail here for printing purposes. */}
        }

        /// <summary>
        /// Creates the table when it is absent but the view wants user and database in the page
        /// info, and accepts an existing table of 6 or 7 columns, or any shape when that option is
        /// on. It adds RepeatPrintingCounter if missing, then adds one row only when the table is
        /// empty. Server and database names come from ConnectionInformation when present, else from
        /// the settings' DbInfo.
        /// </summary>
        public virtual void FillSystemInformationTable()
        {
            if ((ReportView.ReportDataSet.Tables.Contains("SystemInformation") == false) &&
                (ReportView.AddUserAndDBToPageInfoTime == false))
            {
                return;
            }

            if ((ReportView.ReportDataSet.Tables.Contains("SystemInformation") == true) &&
                (ReportView.ReportDataSet.Tables["SystemInformation"].Columns.Count != 7) &&
                (ReportView.ReportDataSet.Tables["SystemInformation"].Columns.Count != 6) &&
                (ReportView.AddUserAndDBToPageInfoTime == false))
            {
                return;
            }
            // Without settings or DbInfo nothing is created or filled, even when the page-info
            // option asked for the table.
            if (AppDatabaseSettings == null || AppDatabaseSettings.DbInfo == null) return;

            if (!ReportView.ReportDataSet.Tables.Contains("SystemInformation"))
            {
                DataTable newSystemInformationTable = ReportView.ReportDataSet.Tables.Add("SystemInformation");

                newSystemInformationTable.Columns.Add(new DataColumn("DatabaseServerName"));
                newSystemInformationTable.Columns.Add(new DataColumn("DatabaseName"));
                newSystemInformationTable.Columns.Add(new DataColumn("UserName"));
                newSystemInformationTable.Columns.Add(new DataColumn("SystemDate", typeof(DateTime)));
                newSystemInformationTable.Columns.Add(new DataColumn("ProgramName"));
                newSystemInformationTable.Columns.Add(new DataColumn("ProgramAbbreviation"));
            }

            if (ReportView.ReportDataSet.Tables.Contains("SystemInformation") && !ReportView.ReportDataSet.Tables["SystemInformation"].Columns.Contains("RepeatPrintingCounter"))
            {
                DataTable tbl = ReportView.ReportDataSet.Tables["SystemInformation"];
                DataColumn repeatPrintingColumn = new DataColumn("RepeatPrintingCounter", typeof(int));
                // Default 0 gives existing rows and newly added rows a starting counter value.
                repeatPrintingColumn.DefaultValue = 0;
                tbl.Columns.Add(repeatPrintingColumn);
            }

            try
            {
                // An existing row is left as it is, so repeated calls do not duplicate it and the
                // counter keeps its current value.
                if (ReportView.ReportDataSet.Tables["SystemInformation"].Rows.Count == 0)
                {
                    if (ConnectionInformation != null)
                    {
                        // The trailing 0 is the seventh value and lands in RepeatPrintingCounter
                        // for the six-column layout created above, after the six descriptive
                        // values.
                        ReportView.ReportDataSet.Tables["SystemInformation"].Rows.Add(new object[]
                        {ConnectionInformation.ServerName,
                        ConnectionInformation.DatabaseName,
                        AppDatabaseSettings.UserName,
                        AppDatabaseSettings.CurrentDate,
                        ApplicationTypeStrings.GetString(ReportView.ApplicationType),
                        ApplicationTypeStrings.GetAbbreviationString(ReportView.ApplicationType),0});
                    }
                    else
                    {
                        ReportView.ReportDataSet.Tables["SystemInformation"].Rows.Add(new object[]
                        {AppDatabaseSettings.DbInfo.ServerName,
                        AppDatabaseSettings.DbInfo.DatabaseName,
                        AppDatabaseSettings.UserName,
                        AppDatabaseSettings.CurrentDate,
                        ApplicationTypeStrings.GetString(ReportView.ApplicationType),
                        ApplicationTypeStrings.GetAbbreviationString(ReportView.ApplicationType),0});
                    }
                }
            }
            catch { /* Should not fail here for printing purposes. */}
        }

        #endregion Default Property Values

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Maps the adapter's default result names Table, Table1, Table2 and so on to DataSet
        /// tables in order, skipping excluded ones, so result set n goes to the nth non-excluded
        /// table. Tables A, UnitInformation and B map Table to A and Table1 to B. This matches
        /// GenerateReportQueryString as long as it produced one SELECT per non-excluded table.
        /// </summary>
        protected virtual void AddTableMappings(LorreviaDataAdapter adapter)
        {
            adapter.TableMappings.Clear();
            int tblId = 0;

            for (int i = 0; i < ReportView.ReportDataSet.Tables.Count; i++)
            {
                if (!ExcludeTables.Contains(ReportView.ReportDataSet.Tables[i].TableName))
                {
                    string tableName = "Table";
                    if (tblId > 0)
                    {
                        tableName += tblId.ToString();
                    }
                    adapter.TableMappings.Add(tableName, ReportView.ReportDataSet.Tables[i].TableName);
                    tblId++;
                }
            }
        }

        /// <summary>
        /// Gathers three optional conditions: the master population clause, the master filter
        /// clause, and the additional clause from the base method plus the GetWhereClause event.
        /// Non-empty ones are joined with AND, each wrapped in parentheses when more than one is
        /// present, and the ORDER BY text is appended. Tables other than the master only get the
        /// additional clause.
        /// </summary>
        protected string GetTableSelectCommandText(string selectCommandPrefix, DataTable table)
        {
            Population population = ReportView.ReportOptions.ReportPopulation;

            string masterTableFilterWhereClause = string.Empty;
            string masterTableWhereClause = string.Empty;
            GetMasterTableWhereClauses(table, out masterTableWhereClause, out masterTableFilterWhereClause);

            string additionalWhereClause = string.Empty;
            additionalWhereClause = GetAdditionalWhereClause(table);
            if (GetWhereClause != null)
            {
                GetWhereClause(table, ref additionalWhereClause);
            }

            _CurrentWhereClause = additionalWhereClause;

            string orderBy = this.GetOrderByStatement(table);
            if (GetOrderByClause != null)
            {
                GetOrderByClause(table, ref orderBy);
            }

            _CurrentOrderBy = orderBy;

            if (string.IsNullOrEmpty(selectCommandPrefix))
            {
                selectCommandPrefix = this.GetSelectFromStatement(table);
            }

            string selectCommandText = string.Empty;
            // Only the population clause has a leading WHERE stripped; the additional and filter
            // clauses are inserted as given, so they must not start with WHERE.
            masterTableWhereClause = masterTableWhereClause.Trim();
            if (masterTableWhereClause.ToLower().StartsWith("where"))
            {
                masterTableWhereClause = masterTableWhereClause.Substring("where".Length, masterTableWhereClause.Length - "where".Length);
            }

            if ((string.IsNullOrEmpty(additionalWhereClause)))
            {
                if (string.IsNullOrEmpty(masterTableFilterWhereClause))
                {
                    if (masterTableWhereClause.IsNullOrEmpty())
                    {
                        selectCommandText = selectCommandPrefix + " " + orderBy;
                    }
                    else
                    {
                        selectCommandText = selectCommandPrefix + " WHERE " + masterTableWhereClause + " " + orderBy;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(masterTableWhereClause))
                    {
                        selectCommandText = selectCommandPrefix + "  WHERE " + masterTableFilterWhereClause + " " + orderBy;
                    }
                    else
                    {
                        // Example: population "Id > 5" and filter "Active = 1" give "prefix WHERE
                        // (Id > 5) AND (Active = 1) orderBy".
                        selectCommandText = selectCommandPrefix + " WHERE (" + masterTableWhereClause + ") AND (" + masterTableFilterWhereClause + ") " + orderBy;
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(masterTableWhereClause))
                {
                    if (string.IsNullOrEmpty(masterTableFilterWhereClause))
                    {
                        selectCommandText = selectCommandPrefix + "  WHERE " + additionalWhereClause + " " + orderBy;
                    }
                    else
                    {
                        selectCommandText = selectCommandPrefix + "  WHERE (" + additionalWhereClause + ") AND (" + masterTableFilterWhereClause + ") " + orderBy;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(masterTableFilterWhereClause))
                    {
                        selectCommandText = selectCommandPrefix + " WHERE (" + masterTableWhereClause + ") AND (" + additionalWhereClause + ") " + orderBy;
                    }
                    else
                    {
                        selectCommandText = selectCommandPrefix + " WHERE (" + masterTableWhereClause + ") AND (" + additionalWhereClause + ") AND (" + masterTableFilterWhereClause + ") " + orderBy;
                    }
                }
            }
            return selectCommandText;
        }

        /// <summary>
        /// Only the master table gets the population clause, plus the filter clause unless the
        /// population value is 5. MasterDataTable must be set whenever MasterTableInformation is,
        /// since its name is read here.
        /// </summary>
        protected virtual void GetMasterTableWhereClauses(DataTable table, out string masterTableWhereClause, out string masterTableFilterWhereClause)
        {
            masterTableFilterWhereClause = string.Empty;
            masterTableWhereClause = string.Empty;

            if ((this.ReportView.MasterTableInformation != null) && (table.TableName == ReportView.MasterDataTable.TableName))
            {
                if (ReportView.ReportOptions.ReportPopulationValue != 5) { masterTableFilterWhereClause = GetMasterTableFilterWhereClause(); }
                masterTableWhereClause = GetMasterTableWhereClause();
            }
        }

        /// <summary>
        /// Base version offers filters only for the master table; subclasses override it to add
        /// other tables.
        /// </summary>
        protected virtual Dictionary<string, ReportDataTableFilters> OnReportDataTableFiltersRequested()
        {
            Dictionary<string, ReportDataTableFilters> filters = new Dictionary<string, ReportDataTableFilters>();
            filters.Add(ReportView.MasterTableName, new ReportDataTableFilters(ReportView.MasterTableName));
            return filters;
        }

        /// <summary>
        /// Replaces each row's integer code with the string at that position, or an empty string
        /// when the code is out of range. With values ["Open", "Closed"], code 1 becomes "Closed"
        /// and code 7 becomes "". Replace mode then stores a reverse name-to-index map per column
        /// in DictReverseEnumLookup; new-column mode records the base column names in
        /// IndexBasedFieldsToSwapBindings instead.
        /// </summary>
        protected virtual void SwapIndexFields(Dictionary<string, Dictionary<string, string[]>> fieldsToSwap)
        {
            foreach (string tableName in fieldsToSwap.Keys)
            {
                DataTable table = ReportView.ReportDataSet.Tables[tableName];
                foreach (string key in fieldsToSwap[tableName].Keys)
                {
                    int colInt = table.Columns.IndexOf(key);

                    for (int j = 0; j < table.Rows.Count; j++)
                    {
                        string[] indexBasedStringValues = fieldsToSwap[tableName][key];

                        int lookupInt = table.Rows[j][colInt].ToType<int>();
                        table.Rows[j].BeginEdit();
                        if ((lookupInt >= 0) && (lookupInt < indexBasedStringValues.Length))
                        { table.Rows[j][colInt] = indexBasedStringValues[lookupInt]; }
                        else
                        { table.Rows[j][colInt] = string.Empty; }
                        table.Rows[j].EndEdit();
                    }
                }

                if (!CreateNewStringColumnForIndexValues)
                {
                    foreach (string col in fieldsToSwap[tableName].Keys)
                    {
                        string[] values = fieldsToSwap[tableName][col];
                        Dictionary<string, int> dictReverse = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
                        for (int i = 0; i < values.Length; i++)
                        {
                            // Indexer assignment keeps the last index when the string list repeats
                            // a value, where Add would throw on the duplicate key.
                            dictReverse[values[i]] = i;
                        }
                        // Keyed by column name alone, so same-named columns in two tables share
                        // one entry and the table processed later overwrites it.
                        ReportView.DictReverseEnumLookup[col] = dictReverse;
                    }
                }
                else
                {
                    foreach(string col in fieldsToSwap[tableName].Keys)
                    {
                        if (!ReportView.IndexBasedFieldsToSwapBindings.ContainsKey(tableName.ToLower()))
                        { ReportView.IndexBasedFieldsToSwapBindings.Add(tableName.ToLower(), new List<string>()); }

                        // Strips the _String suffix and lower-cases the name, so Status_String is
                        // recorded as status, the original integer column.
                        string colName = col.Replace("_String", string.Empty);
                        ReportView.IndexBasedFieldsToSwapBindings[tableName].Add(colName.ToLower());
                    }
                    
                }
            }
        }

        /// <summary>
        /// Subclasses return the rows related to dataRow in the condition's table, along with the
        /// match requirement; TestReportFilter tests the condition against those rows.
        /// </summary>
        protected virtual NonQueryFilterTestData GetNonQueryFilterTestData(DataRow dataRow, string conditionTable)
        {
            return new NonQueryFilterTestData();
        }

        protected virtual void OnDispose() { }

        /// <summary>
        /// Base version returns the condition's stored WHERE text unchanged.
        /// </summary>
        public virtual string GetFilterConditionString(FilterCondition condition)
        {
            return condition.FilterWhereClause;
        }

        #region Private Methods

        /// <summary>
        /// Scans string columns named Prefix_Field with exactly one underscore, treats Prefix as a
        /// key into TableInformationDictionary and swaps the column if Field is an index-based
        /// column there. Orders_Status qualifies when the Orders entry lists Status as index-based;
        /// Order_Line_Status splits into three parts and is skipped. Unlike
        /// GetFieldsToSwapForTable, no columns are added or renamed.
        /// </summary>
        private void DoAlternateSwapMethod()
        {
            Dictionary<string, Dictionary<string, string[]>> fieldsToSwap = new Dictionary<string, Dictionary<string, string[]>>();
            for (int t = 0; t < ReportView.ReportDataSet.Tables.Count; t++)
            {
                for (int col = 0; col < ReportView.ReportDataSet.Tables[t].Columns.Count; col++)
                {
                    if (ReportView.ReportDataSet.Tables[t].Columns[col].DataType != typeof(string)) { continue; }

                    string colName = ReportView.ReportDataSet.Tables[t].Columns[col].ColumnName;
                    string[] tableColName = colName.Split(new char[] { '_' });
                    if (tableColName.Length != 2) { continue; }

                    string columnPrefixTableName = tableColName[0];
                    string columnFieldName = tableColName[1];

                    if ((ReportView.TableInformationDictionary != null) &&
                        (ReportView.TableInformationDictionary.ContainsKey(columnPrefixTableName)))
                    {
                        if (ReportView.TableInformationDictionary[columnPrefixTableName].IndexColumns.ContainsKey(columnFieldName))
                        {
                            TableFieldInformation tfi = ReportView.TableInformationDictionary[columnPrefixTableName].IndexColumns[columnFieldName];

                            if (tfi.IsIndexBasedField && (tfi.ColumnStringType != ColumnStringsTypes.None))
                            {
                                string tableName = ReportView.ReportDataSet.Tables[t].TableName;
                                string name = ReportView.ReportDataSet.Tables[t].Columns[col].ColumnName;

                                Dictionary<string, string[]> tableFieldsToSwap = null;
                                if (fieldsToSwap.ContainsKey(tableName))
                                { tableFieldsToSwap = fieldsToSwap[tableName]; }
                                else
                                {
                                    tableFieldsToSwap = new Dictionary<string, string[]>();
                                    fieldsToSwap.Add(tableName, tableFieldsToSwap);
                                }

                                tableFieldsToSwap.Add(name, tfi.IndexBasedStringValues);
                            }
                        }
                    }
                }
            }
            SwapIndexFields(fieldsToSwap);
        }

        /// <summary>
        /// Evaluates one filter's non-query conditions and appends one combined result to
        /// overallResults; conditionResults is cleared and reused for each filter. Within a
        /// condition every live row must match by default, while the Any match requirement stops at
        /// the first matching row and counts the condition as true.
        /// </summary>
        private void TestReportFilter(DataRow dataRow, List<bool> overallResults, List<bool> conditionResults, ref bool hasAllTrue, ref bool hasOneTrue, ReportFilter reportFilter)
        {
            List<FilterCondition> conditions = reportFilter.GetNonQueryFilterConditions(FilterOptions);
            conditionResults.Clear();
            foreach (FilterCondition condition in conditions)
            {
                string conditionTableName = condition.FieldTable;

                NonQueryFilterTestData filterTestData = GetNonQueryFilterTestData(dataRow, conditionTableName);

                int datarowCount=0;
                foreach(DataRow r in filterTestData.DataRows)
                { if (r.RowState != DataRowState.Deleted) { datarowCount++; } }
                // No live rows with the flag false records the condition as false. With the flag
                // true it is left out, so an All filter whose only condition has no rows yields
                // true, and an Any filter in that case yields false.
                if ((datarowCount > 0) || (!ContinueIfTestFilterRowsEqualsZero))
                {
                    bool conditionAllTrue = true;

                    if (datarowCount <= 0)
                    {
                        conditionAllTrue = false;
                    }
                    else
                    {
                        foreach (DataRow conditionRow in filterTestData.DataRows)
                        {
                            if (conditionRow.RowState != DataRowState.Deleted)
                            {
                                bool tmpTest = false;
                                if (conditionRow != null)
                                {
                                    tmpTest = TestFilterCondition(this.ReportView, conditionRow, condition);
                                }
                                conditionAllTrue = tmpTest && conditionAllTrue;

                                if (tmpTest && (filterTestData.MatchRequirement == MultipleRowMatchRequirementType.Any))
                                {
                                    conditionAllTrue = true;
                                    break;
                                }
                            }
                        }
                    }
                    conditionResults.Add(conditionAllTrue);
                }
            }

            hasAllTrue = true; hasOneTrue = false;

            foreach (bool b in conditionResults)
            {
                if (!b)
                    hasAllTrue = false;
                else
                    hasOneTrue = true;
            }

            // An operator other than All or Any adds no result, so that filter has no effect on
            // SkipRecord.
            switch (reportFilter.ConditionOperator)
            {
                case FilterConditionOperator.All:
                    if (hasAllTrue)
                        overallResults.Add(true);
                    else
                        overallResults.Add(false);
                    break;
                case FilterConditionOperator.Any:
                    if (hasOneTrue)
                        overallResults.Add(true);
                    else
                        overallResults.Add(false);
                    break;
            }
        }

        protected List<string> GetOrderedReportGroupFields( bool getChildTableFieldsAsSelectStatements)
        {
            // With no view attached, an empty list is returned instead of throwing.
            if (ReportView == null) { return new List<string>(); }
            return ReportView.GetOrderedReportGroupFields( getChildTableFieldsAsSelectStatements);
        }


        /// <summary>
        /// Builds the test value from another field of the same row, from the condition's date
        /// period, or from its literal value, each converted to the column type, then compares with
        /// a case-insensitive comparer. For the table's marked field the stored value is replaced
        /// by the user marking id when MarkTools reports it as marked, and by 100 plus that id when
        /// not.
        /// </summary>
        static bool TestFilterCondition(IReportView reportView, DataRow row, FilterCondition condition)
        {
            object testValue = null;
            object value2 = null;

            DataTable conditionTable = row.Table;
            object fieldValue = row[condition.FieldName];

            // Skipped when the master table uses alternate marking; MasterTableInformation must
            // not be null whenever the dictionary contains the condition's table, because it is
            // read here.
            if (reportView != null && reportView.TableInformationDictionary != null && reportView.TableInformationDictionary.ContainsKey(condition.FieldTable) && !reportView.MasterTableInformation.UseAlternateMarking)
            {
                TableInformation tInfo = reportView.TableInformationDictionary[condition.FieldTable];
                if (!string.IsNullOrEmpty(tInfo.MarkedFieldName))
                {
                    if (condition.FieldName.Equals(tInfo.MarkedFieldName))
                    {
                        bool ismarked = MarkTools.IsFieldMarked(row[tInfo.MarkedFieldName].ToType<int>(), reportView.UserMarkingId);
                        if (ismarked)
                        { fieldValue = reportView.UserMarkingId; }
                        else
                        { fieldValue = (100 + reportView.UserMarkingId); }
                    }
                }
            }

            Type fieldType = conditionTable.Columns[condition.FieldName].DataType;

            // For field-type conditions, Value names another column of the same row, and Value2
            // names the upper-bound column for Between.
            if (condition.ValueType == ReportFilterValueType.Field)
            {
                testValue = row[condition.Value.ToString()];
                testValue = testValue.ToType(fieldType);
                if (condition.Operator == FilterOperatorType.Between)
                {
                    value2 = row[condition.Value2.ToString()];
                    value2 = value2.ToType(fieldType);
                }
            }
            else if (condition.ValueType == ReportFilterValueType.CurrentDate)
            {
                testValue = condition.GetPeriodStartDate();
                testValue = testValue.ToType(fieldType);

                if (condition.Operator == FilterOperatorType.Between)
                {
                    value2 = condition.GetPeriodEndDate();
                    value2 = value2.ToType(fieldType);
                }
            }
            else
            {
                testValue = condition.Value.ToType(fieldType);
                if (condition.Operator == FilterOperatorType.Between)
                {
                    value2 = condition.Value2.ToType(fieldType);
                }
            }

            if (fieldValue == DBNull.Value || fieldValue == null || fieldValue.GetType() != fieldType)
            {
                fieldValue = fieldValue.ToType(fieldType);
            }

            string fieldValueString = string.Empty;
            string conditionValueString = string.Empty;
            // CaseInsensitiveComparer ignores case for strings and otherwise relies on
            // IComparable, so both sides need compatible types after the conversions above.
            CaseInsensitiveComparer cIComp = new CaseInsensitiveComparer();

            switch (condition.Operator)
            {
                case FilterOperatorType.Equal:
                    return cIComp.Compare(fieldValue, testValue) == 0;
                case FilterOperatorType.GreaterThan:
                    return cIComp.Compare(fieldValue, testValue) > 0;
                case FilterOperatorType.GreaterThanOrEqual:
                    return cIComp.Compare(fieldValue, testValue) >= 0;
                case FilterOperatorType.LessThan:
                    return cIComp.Compare(fieldValue, testValue) < 0;
                case FilterOperatorType.LessThanOrEqual:
                    return cIComp.Compare(fieldValue, testValue) <= 0;
                case FilterOperatorType.NotEqual:
                    return cIComp.Compare(fieldValue, testValue) != 0;
                case FilterOperatorType.Contains:
                {
                    ConvertFilterValuesToStrings(testValue, fieldValue, out fieldValueString, out conditionValueString);
                    return fieldValueString.IndexOf(conditionValueString, StringComparison.InvariantCultureIgnoreCase) >= 0;
                }
                case FilterOperatorType.StartsWith:
                {
                    ConvertFilterValuesToStrings(testValue, fieldValue, out fieldValueString, out conditionValueString);

                    return fieldValueString.StartsWith(conditionValueString, StringComparison.InvariantCultureIgnoreCase);
                }
                case FilterOperatorType.EndsWith:
                {
                    ConvertFilterValuesToStrings(testValue, fieldValue, out fieldValueString, out conditionValueString);
                    return fieldValueString.EndsWith(conditionValueString, StringComparison.InvariantCultureIgnoreCase);
                }
                case FilterOperatorType.NotContains:
                {
                    ConvertFilterValuesToStrings(testValue, fieldValue, out fieldValueString, out conditionValueString);
                    return fieldValueString.IndexOf(conditionValueString, StringComparison.InvariantCultureIgnoreCase) < 0;
                }
                case FilterOperatorType.NotStartsWith:
                {
                    ConvertFilterValuesToStrings(testValue, fieldValue, out fieldValueString, out conditionValueString);
                    return !fieldValueString.StartsWith(conditionValueString, StringComparison.InvariantCultureIgnoreCase);
                }
                case FilterOperatorType.NotEndsWith:
                {
                    ConvertFilterValuesToStrings(testValue, fieldValue, out fieldValueString, out conditionValueString);
                    return !fieldValueString.EndsWith(conditionValueString, StringComparison.InvariantCultureIgnoreCase);
                }
                case FilterOperatorType.Between:
                {
                    return Tools.RangeTools.RangeContainsValue(fieldValue, fieldType, false, testValue, value2);
                }
                // Operators not handled in this switch let every row pass.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Null, DBNull and values whose text is empty become empty strings, so Contains with an
        /// empty condition value matches any field, since IndexOf with an empty string returns 0.
        /// </summary>
        private static void ConvertFilterValuesToStrings(object value1, object fieldValue, out string testString, out string test2String)
        {
            testString = string.Empty;
            if (fieldValue != null && fieldValue != DBNull.Value && !string.IsNullOrEmpty(fieldValue.ToString()))
            {
                testString = fieldValue.ToString();
            }
            test2String = string.Empty;
            if (value1 != null && value1 != DBNull.Value && !string.IsNullOrEmpty(value1.ToString()))
            {
                test2String = value1.ToString();
            }
        }

        #endregion Private Methods

        #region Event Handling

        /// <summary>
        /// Forwards the filter options' request to the virtual hook, so subclasses decide which
        /// tables get filters.
        /// </summary>
        private Dictionary<string, ReportDataTableFilters> _FilterOptions_ReportDataTableFiltersRequested()
        {
            return this.OnReportDataTableFiltersRequested();
        }

        #endregion Event Handling

        #region Dispose Methods

        /// <summary>
        /// Runs subclass cleanup first, then deletes the batch rows in virtual mode while the view
        /// and its connection are still reachable, then disposes the filter options and the view's
        /// DataSet. Because _ReportView ends up null, ReportView and ConnectionInformation return
        /// null on this object afterwards.
        /// </summary>
        public void Dispose()
        {
            this.OnDispose();

            if (VirtualMode && ReportView != null)
            {
                ClearVirtualReportValues();
            }

            if (_CurrentDataSetSchema != null)
            {
                _CurrentDataSetSchema = null;
            }

            if (_FilterOptions != null)
            {
                _FilterOptions.Dispose();
                _FilterOptions = null;
            }

            if (ReportView != null && ReportView.ReportDataSet != null)
            {
                ReportView.ReportDataSet.Dispose();
                ReportView.ReportDataSet = null;
            }

            _ReportView = null;
        }

        #endregion Dispose Methods

        #endregion Protected Methods
    }
}
