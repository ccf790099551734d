/*
 * Forwards table loads to a data gateway using a connection and transaction supplied by the
 * caller, and resolves a provider for the given database type through the provider factory.
 * Derived controllers reach the connection, transaction and provider through protected properties.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor.Data.SqlClient;
using BtLib;

namespace MelveTor.Data.DataGateway
{
	public abstract class DataControllerBase<TDataSet> where TDataSet : DataSet, new()
	{
		private readonly IDbConnection _connection;
		private readonly DataGatewayBase<TDataSet> _dataGateway;
		private readonly LorreviaProvider _provider;
		private readonly IDbTransaction _transaction;

		protected IDbConnection Connection
		{
			get { return _connection; }
		}

		public DataGatewayBase<TDataSet> DataGateway
		{
			get { return _dataGateway; }
		}

		protected LorreviaProvider Provider
		{
			get { return _provider; }
		}

		protected IDbTransaction Transaction
		{
			get { return _transaction; }
		}

		/// <summary>
		/// The connection is only stored here and is neither opened nor disposed by this class. The
		/// transaction may be null.
		/// </summary>
		protected DataControllerBase(DataGatewayBase<TDataSet> dataGateway, IDbConnection connection, IDbTransaction transaction, DatabaseType dbType)
		{
			_dataGateway = dataGateway;
			_connection = connection;
			_transaction = transaction;
			_provider = LorreviaProviderFactory.GetProvider(dbType);
		}

		private DataTable LoadAndReturnDataTable(DataTable dataTable, string whereClause = null, string orderByClause = null)
		{
			LoadDataTable(dataTable, whereClause, orderByClause);
			return dataTable;
		}

		public void LoadDataTable(DataTable dataTable, string whereClause = null, string orderByClause = null)
		{
			DataGateway.LoadDataTable(_connection, _transaction, dataTable, whereClause, orderByClause);
		}

		/// <summary>
		/// The table is filled before this returns, but Cast is lazy, so a TReturn that does not
		/// match the row type throws InvalidCastException only when the result is enumerated.
		/// </summary>
		public IEnumerable<TReturn> LoadDataTableAndReturnCastedRows<TReturn>(DataTable dataTable, string whereClause = null, string orderByClause = null)
		{
			return LoadAndReturnDataTable(dataTable, whereClause, orderByClause).Rows.Cast<TReturn>();
		}
	}
}
