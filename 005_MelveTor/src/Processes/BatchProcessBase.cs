/*
 * Runs a process in fixed-size chunks over keys staged in ReportBatchTable. Run calls RunProcess.
 * RunProcess tags the run with a new Guid, copies the primary field of every matching source row
 * into ReportBatchTable, counts those rows, and loops once per chunk. Each chunk builds a query
 * for the next BatchSize keys and passes it to OnProcessCurrentBatch, which subclasses override to
 * do the work. The shared _index is advanced by BatchSize after each chunk and sets where the next
 * query starts. Transactions are either one scope for the whole loop, a scope per chunk, or a
 * database transaction per chunk. Commits are withheld when SaveToDatabase is false on an
 * IProcessOptions subclass.
 */
using System;
using System.Linq;
using MelveTor.Settings;
using MelveTor.Licensing;
using MelveTor.Security.User;
using MelveTor.Data;
using System.Data;
using System.Transactions;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Interfaces;

namespace MelveTor.Processes
{
	public class BatchProcessBase : BProcess
	{
		#region Variable Declarations

		/// <summary>
		/// When true, one TransactionScope wraps every chunk, and ProcessBatchWithTransactionScope
		/// does not open its own scope per chunk.
		/// </summary>
		private bool _TransactEntireProcess;
		private bool _UseTransactionScope;
		protected Exception _ProcessException;
		protected DatabaseConnectionInformation _ConnectionInformation;
		private UserDatabaseSettings _UserDatabaseSettings;
		private ApplicationDatabaseSettings _DatabaseSettings;
		private ApplicationSettings _ApplicationSettings;
		private ProgramLicense _License;
		private User _User;
		private string _PrimaryTableName;
		private string _PrimaryFieldName;
		private string _PrimaryTableWhereClause;
		private bool _IsPrimaryFieldInt;

		/// <summary>
		/// A new Guid is created on each RunProcess. Every query against ReportBatchTable filters
		/// on it, so rows staged by other runs in the same table are not touched.
		/// </summary>
		protected Guid _BatchGuid;
		protected StatusList _StatusList = new StatusList();

		/// <summary>
		/// The chunk count is computed once from this value, while each chunk's query and index
		/// step read it again. Changing it during a run leaves the chunk count based on the old
		/// size.
		/// </summary>
		private int _BatchSize = 500;
		private int _TotalRecordsInOverallBatch;
		/// <summary>
		/// The offset of the next chunk within the staged rows, in orderKey order. It is reset to 0
		/// by both the constructor and RunProcess.
		/// </summary>
		protected int _index;


		#endregion


		#region Properties

		public bool TransactEntireProcess
		{
			get { return this._TransactEntireProcess; }
			set
			{
				if (_TransactEntireProcess == value)
					return;
				this._TransactEntireProcess = value;

			}
		}

		public bool UseTransactionScope
		{
			get { return this._UseTransactionScope; }
			set
			{
				if (_UseTransactionScope == value)
					return;
				this._UseTransactionScope = value;

			}
		}

		public Exception ProcessException
		{
			get { return this._ProcessException; }
		}

		public StatusList StatusList
		{
			get { return _StatusList; }
		}

		public DatabaseConnectionInformation ConnectionInformation
		{
			get { return this._ConnectionInformation; }
		}

		public MelveTor.Settings.UserDatabaseSettings UserDatabaseSettings
		{
			get { return _UserDatabaseSettings; }
			protected set {_UserDatabaseSettings = value; }
		}


		public ApplicationDatabaseSettings DatabaseSettings
		{
			get { return this._DatabaseSettings; }
		}


		public ApplicationSettings ApplicationSettings
		{
			get { return this._ApplicationSettings; }
		}


		public ProgramLicense License
		{
			get { return this._License; }
		}


		public User User
		{
            get { return this._User; }
		}

		public string PrimaryTableName
		{
			get { return this._PrimaryTableName; }
		}

		public string PrimaryFieldName
		{
			get { return this._PrimaryFieldName; }
			protected set { _PrimaryFieldName = value; }
		}

        public string PrimaryTableWhereClause
		{
			get { return this._PrimaryTableWhereClause; }
		}

		public bool IsPrimaryFieldInt
		{
			get { return _IsPrimaryFieldInt; }
			protected set { _IsPrimaryFieldInt = value; }
		}

		public Guid BatchGuid
		{
			get { return _BatchGuid; }
		}

		public int BatchSize
		{
			get { return this._BatchSize; }
			set
			{
				if (_BatchSize == value)
					return;
				this._BatchSize = value;

			}
		}

		public int TotalRecordsInOverallBatch
		{
			get { return this._TotalRecordsInOverallBatch; }
		}

		public int index
		{
			get { return this._index; }
		}


		#endregion

		// Constructor(s)
        public BatchProcessBase(DatabaseConnectionInformation connectionInformation, MelveTor.Settings.UserDatabaseSettings userDatabaseSettings, ApplicationDatabaseSettings databaseSettings, ApplicationSettings applicationSettings, ProgramLicense license, User user, string primaryTableName, string primaryFieldName, string primaryTableWhereClause, bool isPrimaryFieldInt = false)
		{
            _ConnectionInformation = connectionInformation;
			_UserDatabaseSettings = userDatabaseSettings;
			_DatabaseSettings = databaseSettings;
			_ApplicationSettings = applicationSettings;
			_License = license;
			_User = user;

			_index = 0;

			_PrimaryFieldName = primaryFieldName;
			_PrimaryTableName = primaryTableName;
			_PrimaryTableWhereClause = primaryTableWhereClause;
			_IsPrimaryFieldInt = isPrimaryFieldInt;
		}



		/// <summary>
		/// Any exception from RunProcess is captured rather than thrown. In that case _StatusList
		/// keeps the fresh StatusList(true) assigned here, and the exception travels in the
		/// completion event args together with the cancellation flag.
		/// </summary>
		public override void Run()
		{
            _StatusList = new StatusList(true);
			_ProcessException = null;

			try
			{
				_StatusList = RunProcess();
			}
			catch(Exception e)
			{
				_ProcessException = e;
			}

			// This runs on both the success path and the failure path, before the completion event
			// is raised.
			OnBeforeProcessCompleted();

            OnProcessCompleted(new ProcessCompletedEventArgs(StatusList, _ProcessException, this.CancellationPending));
		}


		protected StatusList RunProcess()
		{
			StatusList statusList = new StatusList();

            // Steps must run in order: the Guid before staging, staging before counting, and the
            // count before working out the chunks.
            _BatchGuid = Guid.NewGuid();
            _index = 0;
            try
            {
                InsertBatchTableRecords();

                // This is a ceiling division. For example, 1201 records with BatchSize 500 gives
                // 1201/500 = 2; since 2*500 = 1000 is less than 1201, the result becomes 3. With 0
                // records the loop is skipped, but OnBatchProcessingComplete still runs. A
                // BatchSize of 0 throws DivideByZeroException.
                int totalChunks = TotalRecordsInOverallBatch / BatchSize;


                if (totalChunks * BatchSize < TotalRecordsInOverallBatch)
                    totalChunks++;

                TransactionScope tranScope = null;
                try
                {
                    // The whole-process scope uses ReadCommitted with a 60-minute timeout. Because
                    // the option is Required, it joins an ambient transaction if the caller
                    // already has one. Staging happened earlier, so it is not part of this scope.
                    if (TransactEntireProcess)
                    {
                        TransactionOptions options = new TransactionOptions();
                        options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                        options.Timeout = new TimeSpan(0, 60, 0);

                        tranScope = new TransactionScope(TransactionScopeOption.Required, options);
                    }

                    for (int i = 0; i < totalChunks; ++i)
                    {
                        // Cancellation is checked only between chunks, so a chunk that has started
                        // runs to the end.
                        if (CancellationPending)
                        {
                            statusList.AddStatusCode(new StatusCode(StatusType.Warning, "Process Cancelled"), false);
                            break;
                        }

                        // When the whole process is transacted, the scope path is used so each
                        // chunk's connection enlists in the ambient scope instead of starting a
                        // separate database transaction.
                        if (UseTransactionScope || TransactEntireProcess)
                        {
                            ProcessBatchWithTransactionScope(statusList);
                        }
                        else
                        {
                            ProcessBatch(statusList);
                        }
                    }

                    OnBatchProcessingComplete();
                }
                finally
                {
                    // The scope is completed only if the cumulative status is successful, the run
                    // was not cancelled, and saving is enabled. Disposing a scope that was not
                    // completed rolls back every chunk.
                    if (TransactEntireProcess && tranScope != null)
                    {
                        if (statusList.Success && !CancellationPending)
                        {
                            if (this is IProcessOptions)
                            {
                                if ((this as IProcessOptions).SaveToDatabase)
                                    tranScope.Complete();
                            }
                            else
                                tranScope.Complete();
                        }

                        // Only a dispose exception whose message is exactly "Value cannot be
                        // null." is swallowed; any other exception is rethrown.
                        try
                        {
                            tranScope.Dispose();
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message != "Value cannot be null.")
                                throw ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs after the whole-process scope has been disposed, so the staged rows
                // are removed even when the work was rolled back or an exception is propagating.
                DeleteAnyRemainingBatchTableRecords();
            }

			return statusList;
		}

        protected string GetDefaultInnerQueryString(LorreviaConnection connection, IDbTransaction transaction, int newMinRecord, ref object orderByValue)
        {
            string sqlStatement = string.Empty;


            string minOrderVarStatement = string.Format("Declare @firstOrderBy bigint; SELECT TOP {0} @firstOrderBy={1} FROM ReportBatchTable WITH (NOLOCK) WHERE {2}={3} ORDER BY {4}; Select @firstOrderBy as firstOrderBy;",
                newMinRecord + 1,
                connection.Provider.DelimitColumn("ReportBatchTable", "orderKey"),
                connection.Provider.DelimitColumn("ReportBatchTable", "batchGuid"),
                connection.Provider.DelimitValue(BatchGuid),
                connection.Provider.DelimitColumn("ReportBatchTable", "orderKey")
                );

            orderByValue = null;

            using (var command = new LorreviaCommand(connection.DBType, minOrderVarStatement, connection, transaction))
            {
                using (var reader = command.ExecuteReader())
                {
                    // Only one row is expected; if more came back, the last value read would win.
                    while (reader.Read())
                    {
                        orderByValue = reader["firstOrderBy"];
                    }

                    reader.Close();
                }
            }



            // The >= filter on orderKey, together with TOP BatchSize, gives consecutive chunks
            // without an OFFSET clause. The BatchSize value is formatted into the statement when
            // it is built.
            sqlStatement = string.Format("SELECT TOP {0} {1} FROM ReportBatchTable WITH (NOLOCK) WHERE {2} >= {3} AND {4}={5} ORDER BY {2}",
                BatchSize, 
                connection.Provider.DelimitColumn("ReportBatchTable", "key"),
                connection.Provider.DelimitColumn("ReportBatchTable", "orderKey"),
                connection.Provider.DelimitValue(orderByValue),
                connection.Provider.DelimitColumn("ReportBatchTable", "batchGuid"),
                connection.Provider.DelimitValue(BatchGuid)
                );


            return sqlStatement;
        }

        /// <summary>
        /// This is for warpping a single batch in a transaction scope.
        /// </summary>
        /// <param name="statusList"></param>
		private void ProcessBatchWithTransactionScope(StatusList statusList)
		{
			// This scope stays null when the whole process is transacted or an ambient transaction
			// already exists. In those cases the chunk's work joins the outer transaction.
			TransactionScope tranScope = null;

			try
			{
				if (!TransactEntireProcess && Transaction.Current == null)
				{
					TransactionOptions options = new TransactionOptions();
					options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
					options.Timeout = new TimeSpan(0, 60, 0);

					tranScope = new TransactionScope(TransactionScopeOption.Required, options);
				}

                // The connection is opened inside the scope so it can enlist in it. A 300-second
                // connect timeout is appended to the configured connection string.
                using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation.DBType, ConnectionInformation.ConnectionString + "; Connect Timeout=300"))
				{
					connection.Open();


					try
					{
                        object innerWhere = null;
                        // A null transaction is passed, so the query and the subclass work rely on
                        // the scope rather than on a database transaction.
                        string loadDataQuery = GetDefaultInnerQueryString(connection, null, index, ref innerWhere);

                        var args = new MelveTor.Reporting.LoadVirtualBatchOfDataArgs(loadDataQuery);
                        args.OrderKey = innerWhere;


                        StatusList list = OnProcessCurrentBatch(connection, null, args);
                        statusList.Merge(list);

						// increment index
						this._index += BatchSize;


						// This tests the cumulative statusList, not just this chunk's result. Once
						// any chunk fails, no later chunk scope is completed either. _index has
						// already advanced, so a failed chunk is not retried.
						if (!TransactEntireProcess && tranScope != null && statusList.Success)
						{
							if (this is IProcessOptions)
							{
								if ((this as IProcessOptions).SaveToDatabase)
									tranScope.Complete();
							}
							else
								tranScope.Complete();
						}
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}
			}
			finally
			{
				// Disposing a per-chunk scope that was not completed rolls back that chunk alone.
				if (!TransactEntireProcess && tranScope != null)
				{
					try
					{
						tranScope.Dispose();
					}
					catch (Exception ex)
					{
						if (ex.Message != "Value cannot be null.")
							throw ex;
					}
				}
			}
		}

        /// <summary>
        /// This wraps the batch processing in a Database Transaction Object.
        /// </summary>
        /// <param name="statusList"></param>
		protected void ProcessBatch(StatusList statusList)
		{
            // Each chunk gets its own connection and database transaction, so a chunk that
            // succeeds is committed even if a later one fails.
            using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation.DBType, ConnectionInformation.ConnectionString + "; Connect Timeout=300"))
            {

                connection.Open();

                IDbTransaction tran = connection.BeginTransaction();

                try
                {
                    object innerWhere = null;
                    string loadDataQuery = GetDefaultInnerQueryString(connection, tran, index, ref innerWhere);

                    var args = new MelveTor.Reporting.LoadVirtualBatchOfDataArgs(loadDataQuery);
                    args.OrderKey = innerWhere;


                    StatusList list = OnProcessCurrentBatch(connection, tran, args);
                    statusList.Merge(list);

                    // increment index
                    this._index += BatchSize;

                    // If the cumulative status is not successful, or saving is disabled, no Commit
                    // call is made here.
                    if (statusList.Success)
                    {
                        if (this is IProcessOptions)
                        {
                            if ((this as IProcessOptions).SaveToDatabase)
                                tran.Commit();
                        }
                        else
                            tran.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rolling back and rethrowing ends the chunk loop in RunProcess, and the
                    // exception reaches Run.
                    tran.Rollback();
                    throw ex;
                }
            }
		}

        /// <summary>
        /// Deletes every ReportBatchTable row tagged with the current BatchGuid. It uses the plain
        /// ConnectionInformation overload, without the longer connect timeout used elsewhere.
        /// </summary>
        protected virtual void DeleteAnyRemainingBatchTableRecords()
        {
            using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
            {
                connection.Open();

                string deleteStatement = string.Format("DELETE FROM ReportBatchTable WHERE {0}={1}",
                    connection.Provider.DelimitColumn("ReportBatchTable", "batchGuid"),
                    connection.Provider.DelimitValue(BatchGuid)
                    );


                using (var command = new LorreviaCommand(connection.DBType, deleteStatement, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        protected void InsertBatchTableRecords()
        {
            // A 500-second connect timeout is appended for the staging insert.
            string conStr = ConnectionInformation.ConnectionString + "; Connect Timeout=500";

            using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation.DBType, conStr))
            {
                connection.Open();

                // A database transaction is opened only when there is no ambient transaction;
                // otherwise staging and counting run under the caller's one.
                IDbTransaction tran = null;
                if(Transaction.Current == null)
                    tran = connection.BeginTransaction();

                try
                {
                    OnLoadDataIntoBatchTable(connection, tran);
                    // Counting on the same connection and transaction means the count includes the
                    // rows just inserted before the commit.
                    _TotalRecordsInOverallBatch = GetRecordCount(connection, tran);

                    if (tran != null)
                        tran.Commit();
                }
                catch (Exception)
                {
                    if (tran != null)
                        tran.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Counts the rows tagged with the current BatchGuid; that total sets the number of chunks
        /// in RunProcess.
        /// </summary>
        private int GetRecordCount(LorreviaConnection connection, IDbTransaction transaction)
        {
            string sqlStatement = string.Format("SELECT COUNT(1) FROM ReportBatchTable WITH (NOLOCK) WHERE {0}={1}",
                connection.Provider.DelimitColumn("batchGuid"),
                connection.Provider.DelimitValue(BatchGuid)
                );

            return DataTools.ToType<int>(DataTools.ExecuteScalar(connection, transaction, sqlStatement));
        }


		/// <summary>
		/// Allow the inherited classes to provide additional where clauses to the final query
		/// </summary>
		/// <param name="whereClause">String that contains the current where clause as well as where to append any new pieces</param>
        /// <param name="connection">the connection</param>
        /// <param name="transaction">The transaction</param>
        public virtual void OnGetCustomWhereClause(ref string whereClause, LorreviaConnection connection, IDbTransaction transaction)
		{
		}


        /// <summary>
        /// Called once after the chunk loop finishes or is cancelled. It runs inside the
        /// whole-process scope when there is one, before that scope is completed. It is skipped if
        /// a chunk throws.
        /// </summary>
        protected virtual void OnBatchProcessingComplete()
        {
        }

        /// <summary>
        /// Subclasses override this to do each chunk's work. loadArgs carries the key-selection
        /// query and its OrderKey. The merged result decides whether the chunk is committed.
        /// </summary>
        protected virtual StatusList OnProcessCurrentBatch(LorreviaConnection connection, IDbTransaction transaction, MelveTor.Reporting.LoadVirtualBatchOfDataArgs loadArgs)
        {
            return new StatusList();
        }

		/// <summary>
		/// Indicates that the sources data should be loaded into the table to be processed in a batch fashion.
		/// </summary>
		/// <param name="connection">LorreviaConnection</param>
        protected virtual void OnLoadDataIntoBatchTable(LorreviaConnection connection, IDbTransaction transaction)
        {
            // Starts from the clause given to the constructor; OnGetCustomWhereClause can rewrite
            // it through the ref parameter.
            string whereClause = PrimaryTableWhereClause;
			OnGetCustomWhereClause(ref whereClause, connection, transaction);



			string whereClausePrefix = string.Empty;
			// The check is case-insensitive. For example, "Status = 1" becomes "WHERE Status = 1",
			// while a clause that already contains WHERE is used as is. An empty clause gets no
			// prefix.
			if (!string.IsNullOrEmpty(whereClause) && !whereClause.ToUpper().Contains("WHERE"))
				whereClausePrefix = "WHERE";

            // Produces INSERT INTO ReportBatchTable (key, batchGuid) SELECT <primary field>,
            // <guid> FROM <table> WHERE ..., which stages one row per matching source row.
            string sqlStatement = string.Format("INSERT INTO ReportBatchTable ({0}, {1}) SELECT {2}, {3} {4} {5} {6}",
                connection.Provider.DelimitColumn("ReportBatchTable", "key"),
                connection.Provider.DelimitColumn("ReportBatchTable", "batchGuid"),
                GetPrimaryFieldNameForBatchInsert(connection.Provider),
                connection.Provider.DelimitValue(BatchGuid),
                GetFromClause(),
				whereClausePrefix,
                whereClause);


            // Now process the sqlStatement:
            DataTools.ExecuteNonQuery(connection, transaction, sqlStatement);
        }

		private string GetPrimaryFieldNameForBatchInsert(LorreviaProvider provider)
		{
			string primaryFieldName = provider.DelimitColumn(PrimaryTableName, PrimaryFieldName);

			// Integer keys are converted to binary, byte-reversed and cast, so the key column
			// receives a uniqueidentifier whether the source key is an integer or a Guid.
			if(_IsPrimaryFieldInt)
				primaryFieldName = string.Format("CAST(CONVERT(BINARY(16), REVERSE(CONVERT(BINARY(16), {0}))) as uniqueidentifier)", primaryFieldName);

			return primaryFieldName;
		}

        /// <summary>
        /// Subclasses can override this to add joins. The WHERE clause built in
        /// OnLoadDataIntoBatchTable is appended after whatever this returns.
        /// </summary>
        protected virtual string GetFromClause()
        {
            return string.Format("FROM {0}", PrimaryTableName);
        }


	}
}
