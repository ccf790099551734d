using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MelveTor.Data;
using MelveTor.Tools.SchemaTools;
using MelveTor.Data.SqlClient;

namespace MelveTor.Tools
{
	/// <summary>
	/// Finds, reports and optionally repairs index problems on SQL Server tables. All work runs on
	/// one connection and transaction, taken from the schema helper or passed in directly.
	/// </summary>
	public class SqlIndexTools
	{
		#region "Public Properties"

		public LorreviaProvider Provider
		{
			get { return Connection.Provider; }
		}

		public SchemaHelper SchemaHelper
		{
			get { return _SchemaHelper; }
		}

		public LorreviaConnection Connection
		{
			get { return _Connection; }
		}

		public IDbTransaction Transaction
		{
			get { return _Transaction; }
		}

		#endregion

		#region "Private Variables"

		private SchemaHelper _SchemaHelper;
		private LorreviaConnection _Connection;
		private IDbTransaction _Transaction;

		#endregion

		#region "Constructors"

		/// <summary>
		/// Reuses the helper's connection and transaction so index changes and schema changes share
		/// one transaction.
		/// </summary>
		public SqlIndexTools(SchemaHelper schemaHelper)
		{
			_SchemaHelper = schemaHelper;
			_Connection = schemaHelper.Connection;
			_Transaction = schemaHelper.Transaction;
		}

		public SqlIndexTools(LorreviaConnection connection, IDbTransaction transaction)
		{
			_Connection = connection;
			_Transaction = transaction;
			_SchemaHelper = new SchemaHelper(Connection, transaction);
		}

		#endregion

		#region "Public Methods"

		/// <summary>
		/// Runs the fix-up passes in this order: missing index types, then duplicate removal, then
		/// renaming. Renaming last means duplicates are already gone and don't take up the
		/// unsuffixed names. A failing pass is added to the result and doesn't stop the later
		/// passes.
		/// </summary>
		public ErrorCode RunAllTools()
		{
			var result = new ErrorCode();

			try
			{
				// Handle missing indexes
				var indexTypesResult = CheckForMissingIndexTypes();
				if (!indexTypesResult.Success) { result.CombineErrorCode(indexTypesResult.ErrorCode); }

				// Handle duplicate indexes
				var removeDupResult = RemoveDuplicateIndexes();
				if (!removeDupResult.Success) { result.CombineErrorCode(removeDupResult.ErrorCode); }

				// Rename these indexes
				var renameResult = RenameIndexes();
				if (!renameResult.Success) { result.CombineErrorCode(renameResult.ErrorCode); }
			}
			catch (Exception ex)
			{
				result.CombineErrorCode(ex.CreateErrorCode());
			}

			return result;
		}

		/// <summary>
		/// Runs some diagnostics on the current Atlas database and reports any indexing errors encountered.  This
		/// is likely being done after an update and we don't want to make any changes when we simply want to look
		/// for errors and if possible display those errors to the user as information.
		/// </summary>
		/// <returns>ErrorResult<string> - Successful if ALL tests succeeded.</returns>
		public ErrorResult<string> ReportIndexingErrors(List<string> tablesToSkip)
		{
			var result = new ErrorCode();
			var sb = new StringBuilder();

			sb.Append("Starting Up Index Error Reporter..." + Environment.NewLine);

			try
			{
				// 1)  Check for missing 'types' of indexes.  A table should have a primary key and a clustered index.  Any table
				// that is missing either of them is reported.
				var indexResult = CheckForMissingIndexTypes(tablesToSkip, true);
				if (!indexResult.Success) { result.CombineErrorCode(indexResult.ErrorCode); }
				if (!indexResult.Result.IsNullOrEmpty())
				{
					sb.Append(indexResult.Result);
				}

				// 2)  Report any duplicate indexes.  If more than one index is found on the same columns in the same table
				// then one can and should be removed.  
				var removeDupResult = RemoveDuplicateIndexes(tablesToSkip, true);
				if (!removeDupResult.Success) { result.CombineErrorCode(removeDupResult.ErrorCode); }
				if (!removeDupResult.Result.IsNullOrEmpty())
				{
					sb.Append(removeDupResult.Result);
				}

				// 3)  Report any indexes that are 'overlong' or that don't follow Atlas naming conventions.
				var renameResult = RenameIndexes(tablesToSkip, true);
				if (!renameResult.Success) { result.CombineErrorCode(renameResult.ErrorCode); }
				if (!renameResult.Result.IsNullOrEmpty())
				{
					sb.Append(renameResult.Result);
				}

				sb.Append("Complete: Index Error Reporter" + Environment.NewLine);
			}
			catch (Exception ex)
			{
				sb.Append("Unhandled Exception: " + ex);
				result.CombineErrorCode(ex.CreateErrorCode());
			}

			return new ErrorResult<string>(sb.ToString(), result);
		}

		/// <summary>
		/// This method will look through all the records for a given table and 'rename' any duplicate records
		/// to ensure the uniqueness of the columns given.
		/// </summary>
		/// <param name="tableName">The table on which to perform this task.</param>
		/// <param name="columns">The columns in the table on which to look for duplicates.</param>
		/// <returns>ErrorCode object with the "Success" property set to false if any errors are encountered</returns>
		public ErrorCode RenameDuplicateRecordsAndEnsureUnique(string tableName, params string[] columns)
		{
			//Get a list of the duplicate records
			DataTable dtDuplicateRecords;
			var result = GetDuplicateRecords(out dtDuplicateRecords, tableName, columns);
			if (!result.Success) { return result; }

			// Rename them
			if ((dtDuplicateRecords != null) &&
				(dtDuplicateRecords.Rows.Count > 0))
			{
				result = RenameFieldsOnDuplicateRecords(dtDuplicateRecords, tableName, columns);
				if (!result.Success) { return result; }
			}

			// Create a unique index on these duplicate records
			return CheckForAndCreateUniqueIndex(tableName, columns);
		}

		/// <summary>
		/// Returns every row in each duplicate group, including the one that will be kept. The
		/// derived table groups on the columns, and the join brings back all the rows matching each
		/// group with more than one member.
		/// </summary>
		public ErrorCode GetDuplicateRecords(out DataTable table, string tableName, params string[] columns)
		{
			table = new DataTable();
			var columnString = string.Empty;

			// Build our 'WHERE' clause
			foreach (var s in columns)
			{
				if (!string.IsNullOrEmpty(columnString)) { columnString += " AND "; }
				columnString += Provider.DelimitEqual("tmp", s, "tmp2", s);
			}

			var sql = "SELECT Tmp.* FROM " + Provider.DelimitTable(tableName) + " AS tmp ";
			sql += " INNER JOIN ";
			sql += " (SELECT " + Provider.DelimitColumns(true, tableName, columns) + " FROM " + Provider.DelimitTable(tableName);
			sql += " GROUP BY " + Provider.DelimitColumns(true, tableName, columns);
			sql += " HAVING COUNT(*) > 1) as tmp2 ";
			sql += " ON " + columnString;

			try
			{
				table = DataTools.GetDataTable(Connection, Transaction, sql);
			}
			catch (Exception ex)
			{
				return new ErrorCode("An error occurred checking for duplicate records.", ex);
			}

			return new ErrorCode();
		}

		/// <summary>
		/// Only the last entry in columns is changed. The other columns keep their values and are
		/// used to check that the new value is free. The table must have a primary key, since each
		/// row is updated by its key values.
		/// </summary>
		public ErrorCode RenameFieldsOnDuplicateRecords(DataTable table, string tableName, params string[] columns)
		{
			// This method goes through and renames duplicate records on the given table so that we can then apply
			// a unique index/constraint to it.
			if (table == null || table.Rows.Count == 0) { return new ErrorCode(); }

			var tableSchema = DataSetTools.GetTableSchema(tableName, null, Connection, Transaction);

			var lstRecords = new List<string>();
			// The column that is changed is always the last one passed. Callers order the columns
			// with that in mind.
			var renameFieldName = columns[columns.Length - 1];

			foreach (DataRow dr in table.Rows)
			{
				// Values are compared lowercased and trimmed. Rows that differ only in case or
				// surrounding spaces therefore count as the same record.
				var originalValue = dr[renameFieldName].ToString().ToLower().Trim();
				var tempValue = string.Empty;

				// Build our Where clause
				foreach (var col in columns)
				{
					// The combined key joins the values with "$". For example, ("A", "x ") becomes
					// "a$x".
					if (!string.IsNullOrEmpty(tempValue)) { tempValue += "$"; }
					tempValue += dr[col].ToString().ToLower().Trim();
				}

				// If the string is not contained in our where clause, then this is our first instance and we don't need to change anything
				if (!lstRecords.Contains(tempValue))
				{
					lstRecords.Add(tempValue);
					continue;
				}

				// If the record us in our list, we need to add a suffix/preffix to distinguish them from each other and correctly update this record.
				var appender = originalValue;
				// Each attempt starts again from originalValue, so the letter replaces the
				// previous try instead of being added to it. For "abc" the tries are "abca",
				// "abcb", and so on.
				var i = 0;
				while (true)
				{
					// We don't want the new value to exceed the maximum length allowed, so if it does we strip off a character at the start to make sure we
					// stay below this boundary.  We are using alphabetical characters so that we shouldn't have many, if any, instances where adding these
					// characters makes for extremely odd or misleading results.
					appender = originalValue.Length < tableSchema.Columns[renameFieldName].MaxLength ? originalValue : (originalValue.Substring(1, originalValue.Length - 1));
					appender += ((char)('a' + i)).ToString();

					// See if our value is already taken
					var where = string.Empty;
					foreach (var col in columns)
					{
						if (!string.IsNullOrEmpty(where)) { where += " AND "; }
						where += (col == renameFieldName) ? Provider.DelimitEqual(col, appender) : Provider.DelimitEqual(col, dr[col]);
					}
					// A candidate is taken only when no row has it together with the same values
					// in the other columns. The check runs against the live table, so values
					// written earlier in this loop are seen.
					var iCount = DataTools.GetRecordCount(Connection, Transaction, tableName, where);

					// If we cannot find a record with this appended value....then utilize this value
					if (iCount == 0) { break; }
					i++;
				}

				// Perform our update
				var whereql = string.Empty;
				// This check runs only when a row actually needs renaming, so rows handled before
				// the failure are already updated.
				if (tableSchema.PrimaryKey.Length == 0) { return new ErrorCode(false, "Unable to determine primary key for updating table '" + tableName + "'."); }
				foreach (var pk in tableSchema.PrimaryKey)
				{
					if (!string.IsNullOrEmpty(whereql)) { whereql += " AND "; }
					whereql += Provider.DelimitEqual(pk.ColumnName, dr[pk.ColumnName]);
				}
				var sql = "UPDATE " + tableName + "  SET " + Provider.DelimitColumn(renameFieldName) + " = " + Provider.DelimitValue(appender);
				sql += " WHERE " + whereql;

				// Sets the session options needed for writes to tables referenced by indexed
				// views, before each update.
				DataTools.SetIndexedViewSettings(Connection, Transaction);
				DataTools.ExecuteNonQuery(Connection, Transaction, sql);
			}

			return new ErrorCode();
		}

		/// <summary>
		/// Ensure the given combination of columns has a unique constraint or unique index applied to it.
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="columnNames"></param>
		/// <returns></returns>
		public ErrorCode CheckForAndCreateUniqueIndex(string tableName, params string[] columnNames)
		{
			var result = new ErrorCode();
			var uniqueIndexFound = false;
			var isClustered = false;
			var indexName = string.Empty;

			// Does a unique index already exist with the given columns
			var sql = GetSQLIndexQuery(tableName);
			var table = DataTools.GetDataTable(Connection, Transaction, sql);

			if (table != null)
			{
				foreach (DataRow dr in table.Rows)
				{
					// Index keys are compared case-insensitively. An index counts as a match when
					// it contains every requested column, even if it has other columns too.
					var curIndexKeys = dr["index_keys"].ToString().Trim().ToLower();
					var containsAllColumns = true;

					// Does the index contain all the columns in the columnNames parameter
					var colList = GetColumnListFromIndexString(curIndexKeys);
					foreach (var s in columnNames)
					{
						var found = false;
						foreach (var col in colList)
						{
							if (s.ToLower() == col.ToLower())
							{
								found = true;
								break;
							}
						}

						if (!found)
						{
							containsAllColumns = false;
						}
					}

					if (containsAllColumns)
					{
						// When several indexes match, the last one seen without the unique flag is
						// the one dropped.
						indexName = dr["index_name"].ToString();

						// It does contain all columns....is it a unique index
						if (dr["index_description"].ToString().ToLower().Contains("unique"))
						{
							uniqueIndexFound = true;
							break;
						}
						if (dr["index_description"].ToString().ToLower().Contains("clustered") &&
							!dr["index_description"].ToString().ToLower().Contains("nonclustered"))
						{
							// The index is clustered....we will need to keep it that way
							isClustered = true;
						}
					}
				}
			}

			// At this point isClustered may have been set by a non-unique match. It is only used
			// for the index created below.
			if (uniqueIndexFound) { return new ErrorCode(); }

			// This index wasn't found....create it.  First, we need to see if a non-unique index exists with the same
			// columns and delete it
			if (!string.IsNullOrEmpty(indexName))
			{
				result = SchemaHelper.DropIndex(tableName, indexName);
				if (!result.Success) { return result; }
			}

			// Now recreate this index as a unique index
			var newIndexName = "UX_" + tableName;
			foreach (var col in columnNames)
			{
				newIndexName += "_" + col.ToLower();
			}
			var columnOrders = new Dictionary<string, string>();
			foreach (var columnName in columnNames)
			{
				columnOrders[columnName] = "ASC";
			}
			result = SchemaHelper.CreateIndex(newIndexName, tableName, columnOrders, true, isClustered);

			return result;
		}

		/// <summary>
		/// Will create indexes on any GL number columns (columns with a max length of 54) that are missing them.
		/// </summary>
		/// <returns></returns>
		public ErrorCode CreateMissingGlNumberIndexes()
		{
			// Find any columns with the type number
			var missingIndexes = GetGlNumberColumns();

			foreach (var tableName in missingIndexes.Keys)
			{
				var columns = missingIndexes[tableName];

				var sql = GetSQLIndexQuery(tableName);
				var table = DataTools.GetDataTable(Connection, Transaction, sql);

				foreach (var column in columns)
				{
					var isIndexed = false;
					if (table != null)
					{
						foreach (DataRow dr in table.Rows)
						{
							var curIndexKeys = dr["index_keys"].ToString().Trim().ToLower();

							// Does the index key include the current column name
							var colList = GetColumnListFromIndexString(curIndexKeys);
							foreach (var col in colList)
							{
								if (column.ColumnName.EqualsIgnoreCase(col))
								{
									// We already have an index on this column
									isIndexed = true;
									break;
								}
							}

							if (isIndexed) { break; }
						}
					}

					// If we already have an index don't create a new one
					if (isIndexed) { continue; }

					// Create a new index
					var indexColumns = new Dictionary<string, string> { { column.ColumnName, "ASC" } };
					// New indexes are named "IX_<table>_<column>" and are non-unique and
					// non-clustered.
					var indexName = "IX_" + column.TableName + "_" + column.ColumnName;
					var result = SchemaHelper.CreateIndex(indexName, column.TableName, indexColumns, false);
					if (!result.Success) { return result; }
				}
			}

			return new ErrorCode();
		}

		/// <summary>
		/// Performs a check on the Atlas database and identifies any tables that are missing required 'types' of 
		/// indexes (like a primary key or clustered index).  The functionality most often is used when importing 3rd 
		/// party databases into Atlas and the structure of the database is not inherent.  The method reports on the 
		/// issues and fixes those that it can.
		/// </summary>
		/// <returns>ErrorResult<string> - The string is the report of the issues found</returns>
		public ErrorResult<string> CheckForMissingIndexTypes()
		{
			return CheckForMissingIndexTypes(new List<string>(), false);
		}

		/// <summary> Look for tables missing indexes, primary keys, or clustered indexes and report on them.  The reportIssuesOnly flag 
		/// can be set to false to actually perform the changes.</summary>
		/// <param name="tablesToSkip">A list of tables that should not be checked, this can be empty</param>
		/// <param name="reportIssuesOnly">If true, then the method will report issues only and will make no actual changes; 
		/// if false it will perform the actions why reporting on the results.</param>
		/// <returns>ErrorResult<string> - The string is the report of the issues found</returns>
		public ErrorResult<string> CheckForMissingIndexTypes(List<string> tablesToSkip, bool reportIssuesOnly)
		{
			var messageStr = new StringBuilder();
			var result = new ErrorCode();

			messageStr.Append(Environment.NewLine + "########## Checking for missing Indexes ##########" + Environment.NewLine + Environment.NewLine);

			// Create a list of the tables that we should skip.  This will tell us which tables should be changed.
			var skipTables = new List<string>();

			var tables = GetListOfTables();

			// Go through the complete list of tables and see which one's we should skip
			skipTables.Add("UserDBTableSettings".ToLower());
			skipTables.Add("UserDBTableColumns".ToLower());
			skipTables.Add("UserDatabaseSettings".ToLower());
			skipTables.Add("ApplicationSettings".ToLower());
			skipTables.Add("DatabaseVersionInformation".ToLower());
			skipTables.Add("DatabaseSettings".ToLower());
			skipTables.Add("ReportSelectExists".ToLower());
			skipTables.Add("_dbActivity".ToLower());
			skipTables.Add("dtproperties".ToLower());

			foreach (var skip in tablesToSkip)
			{
				if (!skipTables.Contains(skip.ToLower())) { skipTables.Add(skip.ToLower()); }
			}

			// Go through every 'non-system' table in the Atlas database
			var finalResult = new ErrorCode();
			foreach (var table in tables)
			{
				// If this table isn't in the skip list, then process it
				if (!skipTables.Contains(table.ToLower()))
				{
					var currentResult = CheckForMissingIndexTypesOnTable(table, reportIssuesOnly);
					if (!currentResult.Result.IsNullOrEmpty())
					{
						messageStr.Append(currentResult.Result);
					}
					if (!currentResult.Success)
					{
						finalResult.CombineErrorCode(currentResult.ErrorCode);
					}
				}
			}

			messageStr.Append("Complete: Checking for missing Indexes" + Environment.NewLine);
			return new ErrorResult<string>(messageStr.ToString(), finalResult);
		}

		/// <summary>Given a table name, will report on, or fix, any tables that are missing major indexes on them.  </summary>
		/// <param name="tableName">The name of the table on which to check and report.</param>
		/// <param name="reportIssuesOnly">If true, then the method will report issues only and will make no actual changes; 
		/// if false it will perform the actions why reporting on the results</param>
		/// <returns>ErrorResult<string> - The string is the report of the issues found</returns>
		public ErrorResult<string> CheckForMissingIndexTypesOnTable(string tableName, bool reportIssuesOnly)
		{
			var messageStr = string.Empty;
			var result = new ErrorCode();

			var sql = GetSQLIndexQuery(tableName);
			var schema = DataTools.GetDataTable(Connection, Transaction, sql);
			// A null result is treated as a table with no indexes. This is reported, but the call
			// still counts as a success.
			if (schema == null)
			{
				// Table has no indexes at all....we can't do anything to fix it but let the user know
				messageStr += "*** Table '" + tableName + "' does not have ANY indexes defined." + Environment.NewLine;
				return new ErrorResult<string>(messageStr, new ErrorCode());
			}

			// Determine if the table has a primary key
			var pkName = string.Empty;
			foreach (DataRow dr in schema.Rows)
			{
				if (dr["index_description"].ToString().ToLower().Contains("primary key"))
				{
					pkName = dr["index_name"].ToString();
				}
			}
			if (string.IsNullOrEmpty(pkName))
			{
				// No primary key found
				messageStr += "*** Table '" + tableName + "' does not have a primary key defined!" + Environment.NewLine;
			}

			// Check to see if the table has a clustered index on it
			var iClustIndexName = string.Empty;
			foreach (DataRow dr in schema.Rows)
			{
				// "nonclustered" also contains "clustered", so both checks are needed to detect a
				// truly clustered index.
				if (dr["index_description"].ToString().ToLower().Contains("clustered") &&
					!dr["index_description"].ToString().ToLower().Contains("nonclustered"))
				{
					iClustIndexName = dr["index_name"].ToString();
				}
			}
			if (string.IsNullOrEmpty(iClustIndexName))
			{
				// No clustered index found
				messageStr += "*** Table '" + tableName + "' does not have a clustered index defined!" + Environment.NewLine;

				// Clustered index created on ReportBatchTable on batchGuid
				// Since this is a temp table that uses the guid to select different transactions, having the clustered index speeds
				// this up enormously.
				if (tableName == "ReportBatchTable")
				{
					messageStr += "*** Creating clustered index on batchGuid in ReportBatchTable" + Environment.NewLine;
					if (!reportIssuesOnly)
					{
						result = SchemaHelper.CreateIndex("IX_ReportBatchTable_batchguid", "ReportBatchTable", "batchGuid", false, true);
					}
				}
			}

			return new ErrorResult<string>(messageStr, result);
		}

		/// <summary>
		/// Goes through the entire list of indexes in Atlas and cleans them up if necessary.  Some indexes might be overly 
		/// long (like PK_SomeTableName_ID_SomeTableName), some might not be named properly...this will come through and 'clean'
		/// these indexes up.
		/// </summary>
		/// <returns>ErrorResult<string> - The string is the report of the renamed indexes</returns>
		public ErrorResult<string> RenameIndexes()
		{
			return RenameIndexes(new List<string>(), false);
		}

		/// <summary> Goes through the entire list of indexes in Atlas and cleans them up if necessary.  Some indexes might be overly 
		/// long (like PK_SomeTableName_ID_SomeTableName), some might not be named properly...this will come through and 'clean'
		/// these indexes up.</summary>
		/// <param name="tablesToSkip">List of tables that should not be processed, this can be empty</param>
		/// <param name="reportIssuesOnly">If true, then the method will report issues only and will make no actual changes; 
		/// if false it will perform the actions why reporting on the results</param>
		/// <returns>ErrorResult<string> - The string is the report of the renamed indexes</returns>
		public ErrorResult<string> RenameIndexes(List<string> tablesToSkip, bool reportIssuesOnly)
		{
			var messageStr = new StringBuilder();
			var result = new ErrorCode();

			messageStr.Append(Environment.NewLine + "########## Renaming Indexes ##########" + Environment.NewLine + Environment.NewLine);

			// Go through all tables
			var tables = GetListOfTables();

			foreach (var table in tables)
			{
				if (!tablesToSkip.Contains(table))
				{
					var tableResult = RenameIndexesOnTable(table, reportIssuesOnly);
					if (!tableResult.Result.IsNullOrEmpty())
					{
						messageStr.Append(tableResult.Result);
					}
					if (!tableResult.Success)
					{
						result.CombineErrorCode(tableResult.ErrorCode);
					}
				}
			}

			messageStr.Append("Complete: Renaming Indexes" + Environment.NewLine);
			return new ErrorResult<string>(messageStr.ToString(), result);
		}

		/// <summary> Goes through all the indexes on a given table and cleans them up if necessary.  Some indexes might be overly 
		/// long (like PK_SomeTableName_ID_SomeTableName), some might not be named properly...this will come through and 'clean'
		/// these indexes up.</summary>
		/// <param name="tableName">The name of the table on which to rename indexes</param>
		/// <param name="reportIssuesOnly">If true, then the method will report issues only and will make no actual changes; 
		/// if false it will perform the actions why reporting on the results</param>
		/// <returns>ErrorResult<string> - The string is the report of the renamed indexes</returns>
		public ErrorResult<string> RenameIndexesOnTable(string tableName, bool reportIssuesOnly)
		{
			var messageStr = string.Empty;
			var result = new ErrorCode();

			var sql = GetSQLIndexQuery(tableName);
			var schema = DataTools.GetDataTable(Connection, Transaction, sql);
			if (schema == null)
			{
				// No indexes to rename
				return new ErrorResult<string>(messageStr, result);
			}

			// For next steps see:
			// http://stackoverflow.com/questions/155618/how-do-you-rename-a-primary-key-in-sql-server

			// Initialize dictionaries
			var intermediateIndexName = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
			var newIndexName = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
			var oldIndexName = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

			// Create new names for each index that we want to change
			var i = 0;
			foreach (DataRow dr in schema.Rows)
			{
				// Store our indexname for reference
				var indexName = dr["index_name"].ToString();

				// Create a temporary indexName just so we don't get overlap
				var tempIndexName = "IX_TemporaryIndex_" + i;
				i++;
				intermediateIndexName[indexName] = tempIndexName;

				// Create the new 'as designed' name for the index
				var newName = "IX_" + tableName;
				var desc = dr["index_description"].ToString();
				if (desc.ToLower().Contains("primary key"))
				{
					newName = "PK_" + tableName;
				}
				else if (desc.ToLower().Contains("unique"))
				{
					newName = "UX_" + tableName;
				}
				var keyString = dr["index_keys"].ToString().Trim().ToLower();
				var columnList = GetColumnListFromIndexString(keyString);

				foreach (var col in columnList)
				{
					newName += "_" + col;
				}

				// Make sure the name fits into an SQL instance
				if (newName.Length > 128)
				{
					newName = newName.Substring(0, 128);
				}

				// Check and make sure the name we choose isn't already taken
				var j = 1;
				var origName = newName;
				while (true)
				{
					var dupFound = false;
					foreach (var sVal in newIndexName.Values)
					{
						if (sVal.ToLower() == origName.ToLower())
						{
							dupFound = true;
							break;
						}
					}

					if (!dupFound)
					{
						newName = origName;
						break;
					}

					origName = newName + j;
					if (origName.Length > 128) { origName = newName.Substring(0, 128 - j.ToString().Length) + j; }
					j++;
				}

				newIndexName[tempIndexName] = newName;
				oldIndexName[tempIndexName] = indexName;
			}

			// Phase one renames every index to its temporary name. Phase two, below, renames from
			// the temporary name to the final one. Both run only when changes are allowed.
			if (!reportIssuesOnly)
			{
				// Modify our indexes temporarily to these temporary indexes to the primary and unique constraints do not
				// prevent us from renaming these indexes
				foreach (var kvp in intermediateIndexName)
				{
					var updateSql = "EXEC sp_rename '" + EscapeQuotes(tableName) + "." + EscapeQuotes(kvp.Key) + "', '" + EscapeQuotes(kvp.Value) + "', 'INDEX'";
					using (var upd = new LorreviaCommand(Connection.DBType, updateSql, Connection, Transaction))
					{
						upd.CommandTimeout = 1000;
						upd.ExecuteNonQuery();
					}
				}
			}

			// Now actually change the names
			foreach (var kvp in newIndexName)
			{
				// Only names that actually change are reported. Every index is still renamed in
				// phase two, even when its name stays the same.
				if (oldIndexName[kvp.Key].ToLower() != kvp.Value.ToLower())
				{
					// Report on the change
					messageStr += "Renaming Index.  Table: " + tableName + "\tOldIndex Name: " + oldIndexName[kvp.Key] +
								  "\tNew Name: " + kvp.Value + Environment.NewLine;
				}

				if (!reportIssuesOnly)
				{
					var updateSql = "EXEC sp_rename '" + EscapeQuotes(tableName) + "." + EscapeQuotes(kvp.Key) + "', '" + EscapeQuotes(kvp.Value) + "', 'INDEX'";
					using (var upd = new LorreviaCommand(Connection.DBType, updateSql, Connection, Transaction))
					{
						upd.CommandTimeout = 1000;
						upd.ExecuteNonQuery();
					}
				}
			}
			return new ErrorResult<string>(messageStr, result);
		}

		/// <summary>Goes through the entire Atlas database and removes any duplicate indexes that might be present given the kind of index and the columns
		/// that are referenced.</summary>
		/// <returns>ErrorResult<string> - The string is the report of the removed indexes</returns>
		public ErrorResult<string> RemoveDuplicateIndexes()
		{
			return RemoveDuplicateIndexes(new List<string>(), false);
		}


		/// <summary>Goes through the entire Atlas database and removes any duplicate indexes that might be present given the kind of index and the columns
		/// that are referenced.</summary>
		/// <param name="tablesToSkip">List of tables that should not be processed, this can be empty</param>
		/// <param name="reportIssuesOnly">If true, then the method will report issues only and will make no actual changes; 
		/// if false it will perform the actions why reporting on the results</param>
		/// <returns>ErrorResult<string> - The string is the report of the removed indexes</returns>
		public ErrorResult<string> RemoveDuplicateIndexes(List<string> tablesToSkip, bool reportIssuesOnly)
		{
			var messageStr = new StringBuilder();
			var result = new ErrorCode();

			messageStr.Append(Environment.NewLine + "########## Removing Duplicate Indexes ##########" + Environment.NewLine + Environment.NewLine);

			//Go through all our Atlas tables
			var tables = GetListOfTables();

			foreach (var table in tables)
			{
				if (!tablesToSkip.Contains(table))
				{
					var tableResult = RemoveDuplicateIndexesOnTable(table, reportIssuesOnly);
					if (!tableResult.Result.IsNullOrEmpty())
					{
						messageStr.Append(tableResult.Result);
					}
					if (!tableResult.Success)
					{
						result.CombineErrorCode(tableResult.ErrorCode);
					}
				}
			}

			messageStr.Append("Complete:  Removing Duplicate Indexes" + Environment.NewLine);
			return new ErrorResult<string>(messageStr.ToString(), result);
		}

		/// <summary> Goes through all the indexes on a given table and removes any duplicates that might be present given the kind of index and the columns
		/// that are referenced in that index.</summary>
		/// <param name="tableName">The name of the table on which to perform this action</param>
		/// <param name="reportIssuesOnly">If true, then the method will report issues only and will make no actual changes; 
		/// if false it will perform the actions why reporting on the results</param>
		/// <returns>ErrorResult<string> - The string is the report of the removed indexes</returns>
		public ErrorResult<string> RemoveDuplicateIndexesOnTable(string tableName, bool reportIssuesOnly)
		{
			var result = new ErrorCode();
			var messageStr = string.Empty;
			//Get a list of indexes on this table
			var sql = GetSQLIndexQuery(tableName);
			var table = DataTools.GetDataTable(Connection, Transaction, sql);
			if (table == null)
			{
				return new ErrorResult<string>(messageStr, result);
			}

			var indexKeys = new List<string>();
			var clusteredList = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

			var primaryKeyIndexColumns = string.Empty;
			var primaryKeyName = string.Empty;

			// Go through the list of indexes on this table
			foreach (DataRow dr in table.Rows)
			{
				if (dr["index_description"].ToString().ToLower().Contains("primary key"))
				{
					// For our clustered/nonclustered duplicate checks we need to handle the clustered/nonclustered flags in a unique
					// way on the primary key (primary keys are not nonclustered, so handle based on the opposite of the flag)...this
					// helps us avoid accidentally removing the clustered index on the primary key when that index is actually being
					// referenced as a nonclustered index.
					if (dr["index_description"].ToString().ToLower().Contains("clustered") &&
						!dr["index_description"].ToString().ToLower().Contains("nonclustered"))
					{
						clusteredList[dr["index_keys"].ToString().Trim().ToLower()] = true;
					}
					else
					{
						clusteredList[dr["index_keys"].ToString().Trim().ToLower()] = false;
					}

					// Store the primary key index name
					primaryKeyIndexColumns = dr["index_keys"].ToString().Trim().ToLower();
					primaryKeyName = dr["index_name"].ToString();
				}
			}

			foreach (DataRow dr in table.Rows)
			{
				var currentIndexName = dr["index_name"].ToString();
				var curKeyString = dr["index_keys"].ToString().Trim().ToLower();

				// Do not process the primary key index...it could fail as a result, but we have set flags to not affect this index.  It is a 
				// different listing in the results than we normally see with a primary key index:  (index_keys, index_name, index_description)
				// ("MyTypeCode"      "aaa_temp_PK"      "primary key located on Primary");
				if (dr["index_name"].ToString()== primaryKeyName)
				{
					continue;
				}

				// If this index key is not in the list and is not the primary key....then it is unique.  We don't want to remove it and need to save it
				// in this list for reference.  Further, we want to save the 'clustered' value if we need to drop this index and reset a primary key.
				var curKindKey = curKeyString + (dr["index_description"].ToString().ToLower().Contains("unique") ? "|unique" : string.Empty);
				if (!indexKeys.Contains(curKindKey) && curKeyString != primaryKeyIndexColumns)
				{
					indexKeys.Add(curKindKey);
					if (dr["index_description"].ToString().ToLower().Contains("clustered") &&
						!dr["index_description"].ToString().ToLower().Contains("nonclustered"))
					{
						clusteredList[curKeyString] = true;
					}
					else
					{
						clusteredList[curKeyString] = false;
					}

					continue;
				}

				// If we are here, this index key WAS found meaning we have a duplicate index on the same columns....let's remove it
				var clusteredFound = false;
				if (dr["index_description"].ToString().ToLower().Contains("clustered") &&
					!dr["index_description"].ToString().ToLower().Contains("nonclustered"))
				{
					clusteredFound = true;
				}

				// Report which index is about to be removed
				messageStr += "Removing Duplicate Index.  Table: " + tableName + "\tIndex Name: " + currentIndexName +
							  "\tColumns: " + curKeyString + Environment.NewLine;
				// In report-only mode the drop is only described. A failed drop is added to the
				// result, and the loop keeps going.
				if (!reportIssuesOnly)
				{
					result.CombineErrorCode(SchemaHelper.DropIndex(tableName, currentIndexName));
				}

				// Goes on only when a clustered index was dropped and the index kept for those
				// columns is non-clustered.
				if (!clusteredFound || !clusteredList.ContainsKey(curKeyString) || clusteredList[curKeyString])
				{
					continue;
				}

				// If we are here....it means we removed a clustered index while the remaining index on the same columns is not clustered.
				// If those columns are the primary key columns, the primary key is recreated as clustered so the Atlas 'rules' for indexing
				// are followed.
				if (curKeyString == primaryKeyIndexColumns)
				{
					// Rebuilds the primary key as clustered under the same name, since its columns
					// just lost their clustered index. The table is assumed to be in the dbo
					// schema.
					var createPKSql = "ALTER TABLE dbo." + tableName + " DROP CONSTRAINT " + primaryKeyName;
					createPKSql += ";\r\n  ALTER TABLE dbo." + tableName + " ADD CONSTRAINT\r\n\t" + primaryKeyName +
								   " PRIMARY KEY CLUSTERED \r\n\t(\r\n\t" + primaryKeyIndexColumns +
								   "\r\n\t) WITH( STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";

					messageStr += "Primary key wasn't clustered, but just dropped clustered index on primary key index column.  Recreating primary key '" +
								  primaryKeyName + "'as clustered." + Environment.NewLine;
					if (!reportIssuesOnly)
					{
						DataTools.ExecuteNonQuery(Connection, Transaction, createPKSql);
					}
				}
				else
				{
					messageStr += "The index that was dropped '" + currentIndexName + "' was clustered, but the existing/duplicate index was not.  This should be corrected." + Environment.NewLine;
				}
			}
			return new ErrorResult<string>(messageStr, result);
		}

		/// <summary>
		/// Splits the index_keys text from sp_helpindex and removes the "(-)" mark that
		/// sp_helpindex adds to descending columns. For example, "code, site(-)" gives [code,
		/// site].
		/// </summary>
		public List<string> GetColumnListFromIndexString(string columnString)
		{
			var cols = new List<string>();
			var splSt = columnString.Split(',');
			foreach (var s in splSt)
			{
				cols.Add(s.Trim().Replace("(-)", ""));
			}

			return cols;
		}

		/// <summary>
		/// Groups the columns by table name, ignoring case. Each table's list is in the query's
		/// column-name order.
		/// </summary>
		public Dictionary<string, List<ColumnDto>> GetGlNumberColumns()
		{
			var sql = @"SELECT      c.name  AS 'ColumnName'
            ,t.name AS 'TableName'
FROM        sys.columns c
JOIN        sys.tables  t   ON c.object_id = t.object_id
WHERE       c.max_length = 54
ORDER BY    TableName
            ,ColumnName;";

			var tbl = DataTools.GetDataTable(Connection, Transaction, sql);

			var retList = new Dictionary<string, List<ColumnDto>>(StringComparer.OrdinalIgnoreCase);
			foreach (DataRow dr in tbl.Rows)
			{
				if (!retList.ContainsKey(dr["TableName"].ToString()))
				{
					retList[dr["TableName"].ToString()] = new List<ColumnDto>();
				}
				retList[dr["TableName"].ToString()].Add(new ColumnDto(dr["TableName"].ToString(), dr["ColumnName"].ToString()));
			}

			return retList;
		}

		/// <summary>
		/// Get the list of tables currently in the Atlas database.
		/// </summary>
		/// <returns></returns>
		public List<string> GetListOfTables()
		{
			// Work with a given database engine
			var sql = GetSQLTableListQuery();
			var tblList = DataTools.GetDataTable(Connection, Transaction, sql);
			var list = new List<string>();
			foreach (DataRow dr in tblList.Rows)
			{
				if (dr["name"].ToString().ToLower() == "dtproperties") { continue; }
				if (list.Contains(dr["name"].ToString())) { continue; }

				list.Add(dr["name"].ToString());
			}

			return list;
		}

		/// <summary>
		/// sp_helpindex returns the index_name, index_description and index_keys columns used
		/// throughout this class.
		/// </summary>
		public string GetSQLIndexQuery(string tableName)
		{
			return "EXEC sp_helpindex '" + EscapeQuotes(tableName) + "'";
		}

		public string GetSQLTableListQuery()
		{
			return "SELECT name FROM sys.Tables";
		}

		/// <summary>
		/// DBCC DBREINDEX with ' ' rebuilds every index on each base table. A fill factor of 0
		/// keeps each index's stored fill factor. The long timeout allows for large databases, and
		/// failures are returned as the exception message.
		/// </summary>
		public ErrorCode RebuildDatabaseIndexes()
		{
			try
			{
				var sql = @"DECLARE @TableName varchar(255) 

                  DECLARE TableCursor CURSOR FOR 
                  SELECT table_name FROM information_schema.tables 
                  WHERE table_type = 'base table' 

                  OPEN TableCursor 

                  FETCH NEXT FROM TableCursor INTO @TableName 
                  WHILE @@FETCH_STATUS = 0 
                  BEGIN 
                  DBCC DBREINDEX(@TableName,' ',0) 
                  FETCH NEXT FROM TableCursor INTO @TableName 
                  END 

                  CLOSE TableCursor 

                  DEALLOCATE TableCursor";
				using (var cmd = new LorreviaCommand(Connection.DBType, sql, Connection, Transaction))
				{
					cmd.CommandTimeout = 100000;
					cmd.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				return new ErrorCode(false, "An error occurred while attempting to rebuild database indexes: " + ex.Message);
			}

			return new ErrorCode();
		}

		#endregion

		#region "Private Methods"

		private static string EscapeQuotes(string value)
		{
			// Doubling single quotes keeps names valid inside the quoted sp_rename and
			// sp_helpindex arguments.
			return value == null ? null : value.Replace("'", "''");
		}

		#endregion

		#region "Subclasses"

		public class ColumnDto
		{
			public string TableName { get; private set; }
			public string ColumnName { get; private set; }

			public ColumnDto(string tableName, string columnName)
			{
				TableName = tableName;
				ColumnName = columnName;
			}
		}

		#endregion

	}
}
