/*
 * Detaches or attaches SQL Server databases through a short-lived connection opened from the given
 * connection information. Each call wraps its SQL so that a failure comes back as an ErrorCode
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using System.IO;
using System.Text;

namespace MelveTor.Tools
{
	public static class SqlTools
	{
		#region Detachment Methods
		public static ErrorCode DetachDatabase(DatabaseConnectionInformation dbInfo, string databaseName)
		{
			using(var tmpConnection = new LorreviaConnection(dbInfo))
			{
				try
				{
					tmpConnection.Open();
					// The database name is passed through DelimitValue so it is sent to
					// sp_detach_db as a quoted value.
					var function = string.Format("EXEC sp_detach_db @dbname = {0}",
						tmpConnection.Provider.DelimitValue(databaseName));

					DataTools.ExecuteNonQuery(tmpConnection, null, function);

					return new ErrorCode(true);
				}
				catch(Exception ex)
				{
					return new ErrorCode(ex);
				}
			}
		}

		#endregion
		#region Attachment Methods

		public static ErrorCode AttachDatabase(DatabaseConnectionInformation dbInfo, string databaseName, List<string> dataFiles, List<string> logFiles)
		{
			// These folder lookups run before the try block, so any exception they raise reaches
			// the caller.
			var dataDir = DataTools.GetDefaultMSSQLDataFolder(dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword);
			var logDir = DataTools.GetDefaultMSSQLLogFolder(dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword);

			var attachSql = new StringBuilder();
			// Doubling "]" keeps the bracketed name intact; for example, a]b becomes [a]]b]. A
			// null name gives empty brackets.
			attachSql.AppendFormat("CREATE DATABASE [{0}] ON PRIMARY ", (databaseName ?? string.Empty).Replace("]", "]]"));
			var first = true;
			foreach (var dFile in dataFiles)
			{
				// The first flag drops the leading comma, so two files give (FILENAME =
				// N'x'),(FILENAME = N'y').
				attachSql.AppendFormat("{0}(FILENAME = N'{1}')", first ? string.Empty : ",",
						Path.Combine(dataDir, dFile).Replace("'", "''"));
				first = false;
			}

			attachSql.Append(" LOG ON ");
			first = true;
			foreach (var lFile in logFiles)
			{
				attachSql.AppendFormat("{0}(FILENAME = N'{1}')", first ? string.Empty : ",",
						Path.Combine(logDir, lFile).Replace("'", "''"));
				first = false;
			}

			// FOR ATTACH makes CREATE DATABASE use the existing files instead of creating new
			// ones.
			attachSql.Append(" FOR ATTACH ");

			try
			{
				using(var tmpConnection = new LorreviaConnection(dbInfo))
				{
					tmpConnection.Open();
					DataTools.ExecuteNonQuery(tmpConnection, null, attachSql.ToString(), 99999);
				}

				return new ErrorCode(true);
			}
			catch(Exception ex)
			{
				return new ErrorCode(ex);
			}
		}
		#endregion
	}
}
