/*
 * Opens a database connection as soon as the wrapper is built and, unless an ambient
 * System.Transactions transaction is already active, begins its own transaction on it. Every load
 * is passed to the wrapped gateway together with that connection and transaction, so all reads of
 * one wrapper share one session and fill the gateway's DataSet. SaveAndCommit writes the DataSet's
 * pending changes, commits and then accepts them. Disposal releases the transaction before the
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using BtLib;

namespace MelveTor.Data.DataGateway
{
	public abstract class DCWrapperBase<TDataSet> : IDisposable where TDataSet : DataSet, new()
	{
		private bool _disposed;
		private readonly Func<DatabaseConnectionInformation> _getDatabaseConnectionInformationFunc;
		private readonly LorreviaConnection _connection;
		private readonly IDbTransaction _transaction;
		private readonly DataGatewayBase<TDataSet> _dataGateway;

		public LorreviaConnection Connection
		{
			get { return _connection; }
		}

		public IDbTransaction Transaction
		{
			get { return _transaction; }
		}

		public DataGatewayBase<TDataSet> DataGateway
		{
			get { return _dataGateway; }
		}

		public TDataSet DataSet
		{
			get { return _dataGateway.DataSet; }
		}

		public LorreviaProvider Provider
		{
			get {return _dataGateway.Provider;}
		}

		/// <summary>
		/// The connection is opened here, so a failure to connect surfaces from the constructor.
		/// When an ambient transaction exists, _transaction stays null, and every load, save,
		/// commit and rollback then runs with a null transaction, leaving completion to the ambient
		/// scope.
		/// </summary>
		protected DCWrapperBase(DataGatewayBase<TDataSet> dataGateway, Func<DatabaseConnectionInformation> getDatabaseConnectionInformationFunc, System.Data.IsolationLevel isolationLevel = System.Data.IsolationLevel.ReadUncommitted)
		{
			_getDatabaseConnectionInformationFunc = getDatabaseConnectionInformationFunc;
			_dataGateway = dataGateway;
			_connection = CreateConnection();

			_connection.Open();

			if (System.Transactions.Transaction.Current == null)
			{
				_transaction = _connection.BeginTransaction(isolationLevel);
			}
		}

		private LorreviaConnection CreateConnection()
		{
			var connectionInformation = _getDatabaseConnectionInformationFunc.Invoke();
			return new LorreviaConnection(connectionInformation.DBType, connectionInformation.ConnectionString);
		}

		public TDataRow GetOrLoadRecord<TDataRow>(long id) where TDataRow : DataRow
		{
			return DataGateway.GetOrLoadRecord<TDataRow>(Connection, Transaction, id);
		}

		public TDataRow GetOrLoadRecord<TDataRow>(Guid guid) where TDataRow : DataRow
		{
			return DataGateway.GetOrLoadRecord<TDataRow>(Connection, Transaction, guid);
		}

		public TDataRow GetOrLoadRecord<TDataRow>(string whereClause) where TDataRow : DataRow
		{
			return DataGateway.GetOrLoadRecord<TDataRow>(Connection, Transaction, whereClause);
		}

		public void LoadDataTable(DataTable table, string whereClause = null, string orderByClause = null)
		{
			DataGateway.LoadDataTable(Connection, Transaction, table, whereClause, orderByClause);
		}

		/// <summary>
		/// AcceptChanges runs only after the save and the commit both succeed, so when either
		/// throws the rows keep their changed state and the exception is rethrown after any
		/// rollback of the wrapper's own transaction.
		/// </summary>
		public void SaveAndCommit()
		{
			try
			{
				DataSetTools.SaveDataSetToDatabase(Connection, Transaction, DataSet);
				if (Transaction != null)
					Transaction.Commit();
				DataSet.AcceptChanges();
			}
			catch
			{
				if (Transaction != null)
					Transaction.Rollback();
				throw;
			}
		}

		~DCWrapperBase()
		{
			// Finalizer calls Dispose(false)  
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the finalizer passes false, and then the transaction and connection are left alone
		/// and the object is just marked disposed. The _disposed flag makes repeated calls do
		/// nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					if (_transaction != null)
					{
						_transaction.Dispose();
					}

					if (_connection != null)
					{
						_connection.Dispose();
					}
				}

				_disposed = true;
			}
		}
	}
}
