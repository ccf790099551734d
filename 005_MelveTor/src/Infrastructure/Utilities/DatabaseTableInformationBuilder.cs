/*
 * Lists the tables in information_schema and drops views, except an Employee view on payroll
 * connections. It then builds a DatabaseTableInformation for each remaining table in parallel and
 * returns them sorted by TableNameWithSchema.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor.Data;
using MelveTor.Tools;

namespace MelveTor.Infrastructure.Utilities
{
	/// <summary>
	/// Builds all of the <see cref="DatabaseTableInformation"/> objects in parallel.
	/// </summary>
	public class DatabaseTableInformationBuilder
	{
		/// <summary>
		/// Builds the table information for every table of the specified connection.
		/// </summary>
		/// <param name="connectionInformation">The connection information.</param>
		/// <returns></returns>
		public static List<DatabaseTableInformation> Build( DatabaseConnectionInformation connectionInformation )
		{
			var ds = DataTools.GetDataSet( connectionInformation , "SELECT * from information_schema.TABLES ORDER BY TABLE_NAME;" );

			var itemsToProcessInParallel = new List<object>();
			foreach( DataRow dataRow in ds.Tables[ 0 ].Rows )
			{
				var tableName = dataRow[ "TABLE_NAME" ].ToType<string>();
				// Rows whose type is not VIEW are kept. A payroll connection also keeps the table
				// named Employee, matched ignoring case, even when it is a view.
				if( ( connectionInformation.ApplicationType == ApplicationType.Payroll &&
					tableName.EqualsIgnoreCase( "Employee" ) ) ||
					!dataRow[ "TABLE_TYPE" ].ToType<string>().EqualsIgnoreCase( "VIEW" ) )
				{
					// The anonymous objects are stored as object, so the parallel step reads
					// TableName and Schema through dynamic.
					itemsToProcessInParallel.Add( new { TableName = tableName , Schema = dataRow[ "TABLE_SCHEMA" ].ToType<string>() } );
				}
			}

			// ForAll adds to this bag from several threads, and the bag gives no order.
			var results = new ConcurrentBag<DatabaseTableInformation>();

			itemsToProcessInParallel.AsParallel().ForAll( item => results.Add( new DatabaseTableInformation( connectionInformation , ( (dynamic)item ).TableName , ( (dynamic)item ).Schema ) ) );

			// Sorting here gives the result a fixed order that the parallel build does not.
			return results.OrderBy( t => t.TableNameWithSchema ).ToList();
		}
	}
}
