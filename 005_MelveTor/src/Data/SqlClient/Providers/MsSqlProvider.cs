using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using MelveTor.Tools;

namespace MelveTor.Data.SqlClient.Providers
{
	/// <summary>
	/// Binds the shared provider to System.Data.SqlClient. Names are quoted with square brackets
	/// (the base defaults). Database administration (create, copy, backup, restore) runs as T-SQL
	/// on the server's master database, so backup and data paths are paths on the server.
	/// </summary>
	public class MsSqlProvider : LorreviaProvider
	{
		public MsSqlProvider(ApplicationType applicationType)
			: this()
		{
			base.ApplicationType = applicationType;
		}

		public MsSqlProvider()
			: base(DatabaseType.Microsoft_SQL)
		{
			this.ConnectionType = typeof(SqlConnection);
			this.CommandType = typeof(SqlCommand);
			this.CommandBuilderType = typeof(SqlCommandBuilder);
			this.DataAdapterType = typeof(SqlDataAdapter);
			this.ParameterType = typeof(SqlParameter);
			base.CurrentDateTimeFunction = "GETDATE()";
		}

		/// <summary>
		/// SQL Server allows names of up to 128 characters.
		/// </summary>
		public override int MaximumDatabaseLength
		{
			get { return 128; }
		}

		/// <summary>
		/// SQL authentication when a login is given, Windows authentication otherwise. An empty
		/// database name leaves the catalog out, so the login's default database is used.
		/// </summary>
		public override string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword)
		{
			string connectionString = "Data Source=" + dbServer + ";";
			if (!string.IsNullOrEmpty(dbName))
			{
				connectionString += base.ConnectionStringDatabaseField + "=" + this.GetFullDatabaseName(dbName) + ";";
			}
			if (!string.IsNullOrEmpty(dbLogin))
			{
				connectionString += "User ID=" + dbLogin + ";Password=" + dbPassword + ";";
			}
			else
			{
				connectionString += "Integrated Security=SSPI;";
			}
			return connectionString;
		}

		public override string GetOleDbConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword)
		{
			return "Provider=SQLOLEDB;" + GetConnectionString(dbServer, dbName, dbLogin, dbPassword);
		}

		/// <summary>
		/// A connection to the server's master database, with the prefix turned off.
		/// </summary>
		private SqlConnection OpenMaster(string serverName, string userName, string password)
		{
			bool usePrefix = UseDatabasePrefixInConnectionString;
			UseDatabasePrefixInConnectionString = false;
			string connectionString = GetConnectionString(serverName, "master", userName, password);
			UseDatabasePrefixInConnectionString = usePrefix;
			var connection = new SqlConnection(connectionString);
			// Backups report their progress as informational messages ("10 percent processed.").
			connection.InfoMessage += (sender, e) =>
			{
				foreach (SqlError error in e.Errors)
				{
					int percent;
					string[] words = error.Message.Split(' ');
					if (words.Length > 1 && words[1] == "percent" && int.TryParse(words[0], out percent))
					{
						OnPercentComplete(new PercentCompleteEventArgs(percent));
					}
				}
			};
			connection.Open();
			return connection;
		}

		private static void Execute(SqlConnection connection, string commandText, params SqlParameter[] parameters)
		{
			using (var command = new SqlCommand(commandText, connection))
			{
				command.CommandTimeout = 0;
				command.Parameters.AddRange(parameters);
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Lists the databases whose names carry this provider's prefix, with the prefix stripped.
		/// </summary>
		public override List<string> ListDatabases(string server, string login, string password)
		{
			var result = new List<string>();
			string prefix = this.GetDatabasePrefix();
			using (SqlConnection connection = OpenMaster(server, login, password))
			using (var command = new SqlCommand("SELECT name FROM sys.databases ORDER BY name", connection))
			using (SqlDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					string name = reader.GetString(0);
					if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
					{
						result.Add(name.Substring(prefix.Length));
					}
				}
			}
			return result;
		}

		public override void CreateDatabase(string databaseName, string serverName, string userName, string password)
		{
			using (SqlConnection connection = OpenMaster(serverName, userName, password))
			{
				Execute(connection, "CREATE DATABASE " + DelimitTable(GetFullDatabaseName(databaseName)));
			}
		}

		/// <summary>
		/// Closes other connections to the database and drops it.
		/// </summary>
		public override void DeleteDatabase(string databaseName, string serverName, string userName, string password)
		{
			string name = DelimitTable(GetFullDatabaseName(databaseName));
			using (SqlConnection connection = OpenMaster(serverName, userName, password))
			{
				Execute(connection, "ALTER DATABASE " + name + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
				Execute(connection, "DROP DATABASE " + name);
			}
		}

		/// <summary>
		/// Writes a full backup to fileName ({0} is the full database name); with zip, the .bak is
		/// packed into a .zip of the same name and removed.
		/// </summary>
		public override void BackupDatabase(string databaseName, string serverName, string userName, string password, string fileName, ApplicationType applicationType, bool zip)
		{
			this.ApplicationType = applicationType;
			string fullName = GetFullDatabaseName(databaseName);
			string backupFile = string.Format(fileName, fullName);
			using (SqlConnection connection = OpenMaster(serverName, userName, password))
			{
				Execute(connection, "BACKUP DATABASE " + DelimitTable(fullName) + " TO DISK = @file WITH INIT, STATS = 10",
				        new SqlParameter("@file", backupFile));
			}
			if (zip)
			{
				string zipFile = Path.ChangeExtension(backupFile, ".zip");
				new FastZip().CreateZip(zipFile, Path.GetDirectoryName(Path.GetFullPath(backupFile)), false, "^" + System.Text.RegularExpressions.Regex.Escape(Path.GetFileName(backupFile)) + "$");
				File.Delete(backupFile);
			}
		}

		/// <summary>
		/// Restores a backup (a .bak, or a .zip holding one when unzipFile is set) over the named
		/// database, placing its files in dataPath.
		/// </summary>
		public override void RestoreDatabase(string fileName, string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string dataPath, bool unzipFile)
		{
			this.ApplicationType = applicationType;
			string fullName = GetFullDatabaseName(databaseName);
			string backupFile = fileName;
			bool extracted = false;
			if (unzipFile && string.Equals(Path.GetExtension(fileName), ".zip", StringComparison.OrdinalIgnoreCase))
			{
				string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
				using (var zip = new ZipFile(fileName))
				{
					foreach (ZipEntry entry in zip)
					{
						if (entry.IsFile)
						{
							backupFile = Path.Combine(folder, Path.GetFileName(entry.Name));
							break;
						}
					}
				}
				new FastZip().ExtractZip(fileName, folder, null);
				extracted = true;
			}
			try
			{
				using (SqlConnection connection = OpenMaster(serverName, userName, password))
				{
					RestoreBackup(connection, backupFile, fullName, dataPath);
				}
			}
			finally
			{
				if (extracted && File.Exists(backupFile))
				{
					File.Delete(backupFile);
				}
			}
		}

		/// <summary>
		/// Restores backupFile as fullName, moving each logical file of the backup to
		/// dataPath\fullName.mdf (data) or dataPath\fullName_log.ldf (log).
		/// </summary>
		private void RestoreBackup(SqlConnection connection, string backupFile, string fullName, string dataPath)
		{
			var moves = new List<string>();
			var parameters = new List<SqlParameter> { new SqlParameter("@file", backupFile) };
			using (var command = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @file", connection))
			{
				command.Parameters.AddWithValue("@file", backupFile);
				using (SqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						bool isLog = Convert.ToString(reader["Type"]) == "L";
						string target = Path.Combine(dataPath ?? string.Empty, fullName + (isLog ? "_log" : string.Empty) + (moves.Count == 0 || isLog ? string.Empty : "_" + moves.Count) + (isLog ? ".ldf" : ".mdf"));
						parameters.Add(new SqlParameter("@logical" + moves.Count, Convert.ToString(reader["LogicalName"])));
						parameters.Add(new SqlParameter("@physical" + moves.Count, target));
						moves.Add(string.Format("MOVE @logical{0} TO @physical{0}", moves.Count));
					}
				}
			}
			string name = DelimitTable(fullName);
			Execute(connection, "IF DB_ID(@name) IS NOT NULL ALTER DATABASE " + name + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE", new SqlParameter("@name", fullName));
			Execute(connection, "RESTORE DATABASE " + name + " FROM DISK = @file WITH REPLACE, STATS = 10" + (moves.Count > 0 ? ", " + string.Join(", ", moves.ToArray()) : string.Empty),
			        parameters.ToArray());
			Execute(connection, "ALTER DATABASE " + name + " SET MULTI_USER");
		}

		/// <summary>
		/// Backs the original up into backupPath and restores that backup under the new name.
		/// </summary>
		public override void CopyDatabase(string originalDatabaseName, string newDatabaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath)
		{
			string backupFile = Path.Combine(backupPath ?? string.Empty, "{0}_Copy.bak");
			BackupDatabase(originalDatabaseName, serverName, userName, password, backupFile, applicationType, false);
			backupFile = string.Format(backupFile, GetFullDatabaseName(originalDatabaseName));
			try
			{
				using (SqlConnection connection = OpenMaster(serverName, userName, password))
				{
					RestoreBackup(connection, backupFile, GetFullDatabaseName(newDatabaseName), dataPath);
				}
			}
			finally
			{
				if (File.Exists(backupFile))
				{
					File.Delete(backupFile);
				}
			}
		}

		/// <summary>
		/// Makes the blank database: a copy of the database named with the suffix "Blank".
		/// </summary>
		public override void BackupDatabaseToBlank(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath)
		{
			CopyDatabase(databaseName, databaseName + "Blank", serverName, userName, password, applicationType, backupPath, dataPath);
		}

		/// <summary>
		/// Makes the demo bank database: a copy of the bank database named with the suffix "Demo".
		/// </summary>
		public override void BackupBankDatabaseToDemoDB(string databaseName, string serverName, string userName, string password, ApplicationType applicationType, string backupPath, string dataPath)
		{
			CopyDatabase(databaseName, databaseName + "Demo", serverName, userName, password, applicationType, backupPath, dataPath);
		}

		public override void ClearConnectionPools()
		{
			SqlConnection.ClearAllPools();
		}

		public override void ReseedIdentityField(DatabaseConnectionInformation dbInfo, string tableName, long reseedValue)
		{
			DataTools.ExecuteNonQuery(dbInfo, "DBCC CHECKIDENT (" + DelimitValue(tableName) + ", RESEED, " + reseedValue + ")");
		}

		/// <summary>
		/// Turns AUTO_CLOSE off, so the database stays open between connections.
		/// </summary>
		public ErrorCode SetAutoCloseOptions(string fullDatabaseName, string serverName, string userName, string password)
		{
			try
			{
				using (SqlConnection connection = OpenMaster(serverName, userName, password))
				{
					Execute(connection, "ALTER DATABASE " + DelimitTable(fullDatabaseName) + " SET AUTO_CLOSE OFF WITH NO_WAIT");
				}
				return new ErrorCode(true);
			}
			catch (Exception ex)
			{
				return new ErrorCode(false, "Failed to set the auto close option of database '" + fullDatabaseName + "'", ExceptionTools.GetExceptionDetailsString(ex));
			}
		}
	}
}
