/*
 * Builds SELECT statements from the schema of a typed DataSet's tables, runs them through the
 * provider's command and adapter types, and merges the results into that one shared DataSet.
 * GetOrLoadRecord first searches rows already held in memory and queries the database only on a
 * miss. The database type defaults to Microsoft SQL, and subclasses can override it along with the
 * command, adapter and column hooks. Because the constructor calls the virtual GetDatabaseType, an
 * override runs before the derived class's constructor body and must not depend on its fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using BtLib;

namespace MelveTor.Data.DataGateway
{
	public class DataGatewayBase<TDataSet> : IDisposable where TDataSet : DataSet, new()
	{
		private bool _disposed;
		private readonly TDataSet _dataSet;
		private readonly LorreviaProvider _provider;

		public TDataSet DataSet
		{
			get { return _dataSet; }
		}

		public LorreviaProvider Provider
		{
			get { return _provider; }
		}

		protected DataGatewayBase(TDataSet dataSet)
		{
			_dataSet = dataSet;
			_provider = LorreviaProviderFactory.GetProvider(GetDatabaseType());
		}

		/// <summary>
		/// Computed columns, those with an Expression, are skipped, as are columns the hook
		/// rejects. If nothing remains, "*" is used. For example, a table whose columns are id,
		/// name and a computed total yields the two delimited names id and name, joined by a comma.
		/// </summary>
		private string GetSelectColumns(DataTable table)
		{
			List<string> columnList = new List<string>();

			foreach (DataColumn column in table.Columns)
			{
				if (column.Expression.IsNullOrEmpty() && IncludeColumnInSelectStatement(column))
				{
					columnList.Add(_provider.DelimitColumn(table.TableName, column.ColumnName));
				}
			}

			string columns = string.Join(", ", columnList.ToArray());

			if (columns.IsNullOrEmpty())
			{
				columns = "*";
			}

			return columns;
		}
		
		/// <summary>
		/// Drops the last three characters of the row type's name, so OrderRow becomes Order. A
		/// type name shorter than three characters makes Substring throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		private string GetTableNameFromDataRowType<TDataRow>()
			where TDataRow : DataRow
		{
			Type dataRowType = typeof(TDataRow);
			string tableName;

			tableName = dataRowType.Name;

			return tableName.Substring(0, tableName.Length - "Row".Length);
		}

		private void LoadDataSet(string query, IEnumerable<DataTableMapping> tableMappings, IDbConnection connection, IDbTransaction transaction)
		{
			using (var command = CreateCommand())
			{
				// A timeout of 0 is the ADO.NET value for waiting without limit.
				command.CommandTimeout = 0;
				command.CommandText = query;
				command.Connection = connection;
				command.Transaction = transaction;

				LoadDataSet(command, tableMappings);
			}
		}

		/// <summary>
		/// Constraints are switched off during the fill so that rows arriving without their related
		/// rows do not fail, and they are switched back on afterwards. Re-enabling them can throw
		/// if the loaded data breaks them.
		/// </summary>
		private void LoadDataSet(LorreviaCommand command, IEnumerable<DataTableMapping> tableMappings)
		{
			bool origEnforceConstraints = _dataSet.EnforceConstraints;
			_dataSet.EnforceConstraints = false;

			LorreviaDataAdapter adapter = CreateDataAdapter(command);

			foreach (DataTableMapping tableMapping in tableMappings)
			{
				DataTable dataTable = _dataSet.Tables[tableMapping.DataSetTable];

				// "Table" is the name an adapter gives the first result set, so this maps the
				// query's rows onto the named DataSet table.
				adapter.TableMappings.Add(tableMapping);
				dataTable.BeginLoadData();
			}

			// PreserveChanges is set only when the inner adapter is a SqlDataAdapter. With it,
			// rows already edited in memory keep their current values and only their original
			// values are refreshed.
			ObjectExtensions.InvokeIfType<SqlDataAdapter>(adapter.InternalAdapter, internalAdapter =>
				{
					internalAdapter.FillLoadOption = LoadOption.PreserveChanges;
				}
			);

			adapter.Fill(_dataSet);

			foreach (DataTableMapping tableMapping in tableMappings)
			{
				_dataSet.Tables[tableMapping.DataSetTable].EndLoadData();
			}

			_dataSet.EnforceConstraints = origEnforceConstraints;
		}

		protected virtual LorreviaCommand CreateCommand()
		{
			return new LorreviaCommand(GetDatabaseType());
		}

		protected virtual LorreviaDataAdapter CreateDataAdapter(LorreviaCommand command)
		{
			return new LorreviaDataAdapter(GetDatabaseType(), command);
		}

		protected virtual DatabaseType GetDatabaseType()
		{
			return DatabaseType.Microsoft_SQL;
		}

		protected virtual bool IncludeColumnInSelectStatement(DataColumn column)
		{
			return true;
		}

		/// <summary>
		/// The same where string is used by DataTable.Select in memory and then in SQL, so the text
		/// DelimitEqual produces has to be valid in both.
		/// </summary>
		public TDataRow GetOrLoadRecord<TDataRow>(IDbConnection connection, IDbTransaction transaction, long id) where TDataRow : DataRow
		{
			string whereClause = _provider.DelimitEqual("id", id);

			return GetOrLoadRecord<TDataRow>(connection, transaction, whereClause);
		}

		public TDataRow GetOrLoadRecord<TDataRow>(IDbConnection connection, IDbTransaction transaction, Guid guid) where TDataRow : DataRow
		{
			string whereClause = _provider.DelimitEqual("guid", guid);

			return GetOrLoadRecord<TDataRow>(connection, transaction, whereClause);
		}

		public TDataRow GetOrLoadRecord<TDataRow>(IDbConnection connection, IDbTransaction transaction, string whereClause) where TDataRow : DataRow
		{
			string tableName = GetTableNameFromDataRowType<TDataRow>();
			DataTable dataTable = DataSet.Tables[tableName];

			if (dataTable == null)
			{
				throw new ApplicationException(string.Format("DataSet does not include table '{0}'", tableName));
			}
			
			// The first in-memory match wins. Only when there is none does LoadRecord query the
			// database, reusing the table name already worked out.
			DataRow[] rows = dataTable.Select(whereClause);

			if (rows.Any()) return rows.First() as TDataRow;
			else return LoadRecord<TDataRow>(connection, transaction, whereClause, tableName);
		}

		public void LoadDataTable(IDbConnection connection, IDbTransaction transaction, DataTable table, string whereClause = null, string orderByClause = null)
		{
			// With a null or empty where or order clause, both the keyword and the clause collapse
			// to empty strings. For example, table Customer with where "id = 5" gives SELECT, the
			// columns, FROM, the delimited Customer, WHERE id = 5, followed by harmless trailing
			// spaces.
			string sqlStatement = string.Format(
				"SELECT {0} FROM {1} {2} {3} {4} {5}",
				GetSelectColumns(table),
				_provider.DelimitTable(table.TableName),
				!whereClause.IsNullOrEmpty() ? "WHERE" : string.Empty,
				whereClause,
				!orderByClause.IsNullOrEmpty() ? "ORDER BY" : string.Empty,
				orderByClause);

			LoadDataSet(sqlStatement, new DataTableMapping("Table", table.TableName).SingleItemAsEnumerable(), connection, transaction);
		}

		public TDataRow LoadRecord<TDataRow>(IDbConnection connection, IDbTransaction transaction, string whereClause, string tableName = null)
			where TDataRow : DataRow
		{
			tableName = tableName ?? GetTableNameFromDataRowType<TDataRow>();

			// TOP 1 limits the fetch to a single row.
			string sqlStatement = string.Format(
				"SELECT TOP 1 {0} FROM {1} WHERE {2}",
				GetSelectColumns(DataSet.Tables[tableName]),
				_provider.DelimitTable(tableName),
				whereClause);

			LoadDataSet(sqlStatement, new DataTableMapping("Table", tableName).SingleItemAsEnumerable(), connection, transaction);
		
			// The row is found again in memory after the fill, so it can be a row that was already
			// loaded. The result is null when nothing matches.
			return DataSet.Tables[tableName].Select(whereClause).FirstOrDefault() as TDataRow;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the DataSet only on an explicit Dispose. There is no finalizer here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing && _dataSet != null)
				{
					_dataSet.Dispose();
				}

				_disposed = true;
			}
		}
	}
}
