/*
 * Configures the provider base for Pervasive SQL. It registers the Pervasive client's connection,
 * command, command builder, adapter and parameter types, sets double quotes as the delimiters for
 * tables and columns, and uses "ServerDSN" as the connection-string key for the database. It
 * builds ADO.NET and OLE DB connection strings and lists databases through a DTOLib2 session.
 * Every other administrative override throws.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MelveTor.Data.SqlClient.Providers
{
	public class PervasiveSqlProvider : LorreviaProvider
	{
		/// <summary>
		/// Chains to the parameterless constructor first, so the types and delimiters are set
		/// before ApplicationType is assigned.
		/// </summary>
		public PervasiveSqlProvider(ApplicationType applicationType)
			: this
				()
		{
			base.ApplicationType = applicationType;
		}

		public PervasiveSqlProvider()
			: base
				(DatabaseType.Pervasive_SQL)
		{
			this.ConnectionType = typeof(Pervasive.Data.SqlClient.PsqlConnection);
			this.CommandType = typeof(Pervasive.Data.SqlClient.PsqlCommand);
			this.CommandBuilderType = typeof(Pervasive.Data.SqlClient.PsqlCommandBuilder);
			this.DataAdapterType = typeof(Pervasive.Data.SqlClient.PsqlDataAdapter);
			this.ParameterType = typeof(Pervasive.Data.SqlClient.PsqlParameter);
			base.ConnectionStringDatabaseField = "ServerDSN";
			base.ColumnStartDelimiter = "\"";
			base.ColumnEndDelimiter = "\"";
			base.TableStartDelimiter = "\"";
			base.TableEndDelimiter = "\"";
		}

		/// <summary>
		/// Trace with dbName "Acc" and dbServer "srv": "ServerDSN=" followed by the full name and
		/// ";" is built first. The ServerName branch then replaces it, and "dbq=" plus the full
		/// name is appended. With an empty dbServer the result is the ServerDSN part followed by
		/// the dbq part. With a null dbServer only the ServerDSN part is returned. A null dbName
		/// throws NullReferenceException.
		/// </summary>
		public override string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword)
		{
			string strConnection = "";
			if (dbName.Length > 0)
			{
				dbName = this.GetFullDatabaseName(dbName);
				strConnection = strConnection + base.ConnectionStringDatabaseField + "=" + dbName + ";";
				
			}
			if (dbServer != null)
		    {
		        if (dbServer.Length > 0)
		        {
		            strConnection = "ServerName=" + dbServer + ";";
		        }
		        if (dbName.Length > 0)
		        {
		            strConnection = strConnection + "dbq=" + dbName + ";";
		        }
		    }
		    return strConnection;
		}

		/// <summary>
		/// With dbName "Acc" and dbServer "srv", the result is Provider=PervasiveOLEDB, then Data
		/// Source set to the full name, then Location=srv, then Integrated Security=SSPI, then
		/// Initial Catalog set to the full name, all separated by semicolons. Empty parts are
		/// skipped.
		/// </summary>
		public override string GetOleDbConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword)
		{
			string strConnection = "Provider=PervasiveOLEDB";
			if (dbName.Length > 0)
			{
				dbName = this.GetFullDatabaseName(dbName);
				strConnection = strConnection + ";Data Source=" + dbName;
			}
			if (dbServer.Length > 0)
			{
				strConnection = strConnection + ";Location=" + dbServer;
			}
			strConnection += ";Integrated Security=SSPI";
			if (dbName.Length > 0)
			{
				strConnection = strConnection + ";Initial Catalog=" + dbName;
			}
			return strConnection;
		}

		/// <summary>
		/// Each DSN's upper-cased name is tested against the prefix, and the prefix length is then
		/// removed from the name in its original case. For example, with prefix "XY", the DSN
		/// "xyAcc" yields "Acc". Any exception is swallowed, so the caller gets whatever names were
		/// gathered before it occurred.
		/// </summary>
		public override List<string> ListDatabases(string server, string login, string password)
		{
			List<string> result = new List<string>();
			try
			{
				DTOLib2.DtoSession session = new DTOLib2.DtoSessionClass();
				DTOLib2.dtoResult ret = session.Connect(server, login, password);
				if (ret == DTOLib2.dtoResult.dtoSuccess)
				{
					foreach (DTOLib2.DtoDSN dsn in (DTOLib2.IDtoDSNs)session.DSNs)
					{
						string dbName = dsn.DBName;
						string strPrefix = this.GetDatabasePrefix();
						if (dbName.ToUpper().StartsWith(strPrefix))
						{
							string item = dbName.Remove(0, strPrefix.Length);
							result.Add(item);
						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		public override void CreateDatabase(string databaseName, string serverName, string userName, string password)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void BackupDatabase(string databaseName, string serverName, string userName, string password, string fileName, ApplicationType applicationType, bool createZip)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void BackupDatabaseToBlank(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void BackupBankDatabaseToDemoDB(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void CopyDatabase(string originalDatabaseName, string newDatabaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void DeleteDatabase(string databaseName, string serverName, string userName, string password)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void RestoreDatabase(string fileName, string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string dataPath, bool unzipFile)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void ClearConnectionPools()
		{
			throw new NotImplementedException();
		}

		public override void ReseedIdentityField(DatabaseConnectionInformation dbInfo, string tableName, long reseedValue)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// A nine-character result of the form 'CHAR(n)' has all its single quotes removed. For
		/// example, 'CHAR(9)' becomes CHAR(9), so it goes into the SQL as a function call rather
		/// than as a string literal.
		/// </summary>
		public override string DelimitValue(object value, bool protectAgainstInjection)
		{
			string strValue = base.DelimitValue(value, protectAgainstInjection);

			if (strValue.StartsWith("'CHAR(") && strValue.EndsWith(")'") && strValue.Length == 9)
			{
				strValue = strValue.Replace("'", "");
			}

			return strValue;
		}
	}
}
