/*
 * Brings a shared database table group up to date by comparing the version stored for one type key
 * in the version table against the highest version among the update objects a subclass supplies.
 * NeedsSchemaChanges and PerformSchemaChanges both read the stored version, then pick the updates
 * whose major.minor is strictly newer and sort them by major and then minor. NeedsSchemaChanges
 * only reports the gap through the event args. PerformSchemaChanges runs the selected updates
 * inside one transaction, after first rewriting the version row. FilterUpdateObjectsForLicense can
 * drop updates beyond a level that is read from a remote update log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MelveTor.Data.SqlClient;
using System.Reflection;
using System.Diagnostics;

using MelveTor.DataBase;
using MelveTor.Tools;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Data.DataBase
{
	/// <summary>
	/// Subclasses supply the type key, the main table name and the list of update objects; the rest
	/// of the versioning flow is shared.
	/// </summary>
	public abstract class MiscSchemaUpdateManager
	{
		/// <summary>
		/// Each type keeps its own row in this table, so several managers can share it, keyed by
		/// the Type field.
		/// </summary>
		public const string VERSION_TABLE = "MiscVersionInformation";
		public const string MAJOR_VERSION_FIELD = "MajorVersion";
		public const string MINOR_VERSION_FIELD = "MinorVersion";
		public const string TYPE_FIELD = "Type";

		private DatabaseConnectionInformation _ConnectionInformation;
		public DatabaseConnectionInformation ConnectionInformation
		{
			get
			{
				return _ConnectionInformation;
			}
			set
			{
				if (value == _ConnectionInformation)
				{
					return;
				}
				_ConnectionInformation = value;
			}
		}

		/// <summary>
		/// When set, FilterUpdateObjectsForLicense returns the list unchanged, as long as it gets
		/// past the debugger check.
		/// </summary>
		public static bool ForceUseAllSchemaObjects = false;

		/// <summary>
		/// This is the key matched against the type column of the version table, both when reading
		/// and when rewriting the row.
		/// </summary>
		private string _Type = string.Empty;
		public string Type
		{
			get
			{
				return _Type;
			}
		}

		private string _MainTableName = string.Empty;
		public string MainTableName
		{
			get
			{
				return _MainTableName;
			}
		}

		public MiscSchemaUpdateManager(DatabaseConnectionInformation connectionInformation, string type, string mainTableName)
		{
			_Type = type;
			_ConnectionInformation = connectionInformation;
			_MainTableName = mainTableName;
		}

		public virtual bool NeedsSchemaChanges(SchemaChangesEventArgs e)
		{
			bool needsChanges = false;
			
			using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
			{
				IDbTransaction transaction = null;

				try
				{
					connection.Open();
					transaction = connection.BeginTransaction();

					// The -1 values remain when the version table has no row for this type, and
					// then every update with a major version of -1 or higher is selected.
					long databaseMajorVersion = -1;
					long databaseMinorVersion = -1;
					long applicationMajorVersion = -1;
					long applicationMinorVersion = -1;

					SchemaHelper helper = new SchemaHelper(connection, transaction);

					GetVersionFromDatabase(connection, transaction, ref databaseMajorVersion, ref databaseMinorVersion);
					SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = GetSchemaObjectsToExecute(databaseMajorVersion, databaseMinorVersion);
					bool changeAffectsLinkedApplications = false;
					GetHighestSupportedApplicationVersion(ref applicationMajorVersion, ref applicationMinorVersion, ref changeAffectsLinkedApplications);
					// The versions are shown as "major.minor"; for example an application version
					// of 3 and 7 gives "3.7".
					e.ExpectedDBVersion = applicationMajorVersion.ToString() + "." + applicationMinorVersion.ToString();
					e.ActualDBVersion = databaseMajorVersion.ToString() + "." + databaseMinorVersion.ToString();

					// A database newer than every known update only adds a warning, so callers may
					// carry on; the later checks then leave needsChanges false.
					if (applicationMajorVersion < databaseMajorVersion || (applicationMajorVersion == databaseMajorVersion && applicationMinorVersion < databaseMinorVersion))
					{
						string message = "The shared '" + _Type + "' table in this database is set as version '" + databaseMajorVersion.ToString() + "." + databaseMinorVersion.ToString() + "', however the program expects that it is version '" + applicationMajorVersion.ToString() + "." + applicationMinorVersion.ToString() + "'.";
						message += "\n\nThe reason for this is likely that another application that references this table has been updated on your system to a newer version and this current application should be updated as well.";
						message += "\n\nYou may continue using the program however there may be problems accessing the '" + _Type + "' table.";
						e.WarningErrorCode.CombineErrorCode(new ErrorCode(false, message));
					}

					// Any database version below the highest update version sets needsChanges; the
					// reason text is gathered only when the major versions differ.
					if (databaseMajorVersion < applicationMajorVersion)
					{
						e.SchemaChangeType = SchemaChangeType.Minor;
						e.ReasonMessage = GetReasonMessage(sortedSchemaObjects);
						needsChanges = true;
					}
					else if (databaseMajorVersion == applicationMajorVersion && databaseMinorVersion < applicationMinorVersion)
					{
						e.SchemaChangeType = SchemaChangeType.Minor;
						needsChanges = true;
					}


					transaction.Commit();
				}
				catch (Exception ex)
				{
					// Failures are reported through e.ErrorCode rather than thrown, and
					// needsChanges stays false.
					e.ErrorCode.CombineErrorCode(new ErrorCode(false, "Your application may need to be updated before using this database.  We encountered an unexpected problem checking the database version.\r\n\r\n" + ex.GetExceptionDetailsString()));
					if (transaction != null)
					{
						transaction.Rollback();
					}

				}
			}

			return needsChanges;

		}

		public ErrorCode PerformSchemaChanges()
		{
			// The connection string gets a 600 second connect timeout, because updates may run
			// long.
			string modifiedConnectString = ConnectionInformation.ConnectionString + "; Connect Timeout=600";


			using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation.DBType, modifiedConnectString))
			{
				IDbTransaction transaction = null;

				try
				{
					connection.Open();
					transaction = connection.BeginTransaction();

					long databaseMajorVersion = -1;
					long databaseMinorVersion = -1;
					long applicationMajorVersion = 0;
					long applicationMinorVersion = 0;

					SchemaHelper helper = new SchemaHelper(connection, transaction);

					GetVersionFromDatabase(connection, transaction, ref databaseMajorVersion, ref databaseMinorVersion);
					SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = GetSchemaObjectsToExecute(databaseMajorVersion, databaseMinorVersion);
					bool changeAffectsLinkedApplications = false;
					GetHighestSupportedApplicationVersion(ref applicationMajorVersion, ref applicationMinorVersion, ref changeAffectsLinkedApplications);
					// This refuses to update when the database's major version is ahead; a lower
					// minor version alone does not stop it.
					if (applicationMajorVersion < databaseMajorVersion)
					{
						return new ErrorCode(false, "Application needs to be updated before using this database.");
					}

					//only perform the operations if there are sorted schema objects
					if (sortedSchemaObjects.Count > 0)
					{
						// A failed update rolls back the whole transaction, including the version
						// row already written, so the database keeps its old version.
						ErrorCode ec = RunSchemaUpdates(connection, transaction, helper, sortedSchemaObjects);
						if (ec.Success == false)
						{
							transaction.Rollback();
							return ec;
						}
					}

					transaction.Commit();
				}
				catch (Exception ex)
				{
					if (transaction != null)
					{
						transaction.Rollback();
					}
					return new ErrorCode(false, "Unexpected error Updating Database.", ex.GetExceptionDetailsString());
				}
			}

			return new ErrorCode();
		}

		/// <summary>
		/// Joins the non-empty reason messages in ascending version order, one per line, with no
		/// trailing separator.
		/// </summary>
		protected string GetReasonMessage(SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects)
		{
			StringBuilder build = new StringBuilder();

			foreach (long majorVersion in sortedSchemaObjects.Keys)
			{
				foreach (long minorVersion in sortedSchemaObjects[majorVersion].Keys)
				{
					SchemaUpdateObject schemaUpdateObj = sortedSchemaObjects[majorVersion][minorVersion];

					string reasonMessage = schemaUpdateObj.ReasonMessage;

					if (!string.IsNullOrEmpty(reasonMessage))
					{
						if (build.Length > 0)
						{
							build.Append("\r\n");
						}
						build.Append(reasonMessage);
					}
				}
			}

			return build.ToString();
		}

		/// <summary>
		/// The caller must pass a non-empty list; the last key at each level gives the target
		/// version, so an empty list would fail on the index.
		/// </summary>
		protected virtual ErrorCode RunSchemaUpdates(LorreviaConnection connection, IDbTransaction transaction, SchemaHelper helper, SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects)
		{
			ErrorCode ec = new ErrorCode();
			// The same type filter is used for the delete and for the read in
			// GetVersionFromDatabase, so exactly this type's row is replaced.
			string whereString = " WHERE " + connection.Provider.DelimitEqual("type", this.Type);

			//compute last schema object to use for the db
			long majorVersionToUpdateTo = sortedSchemaObjects.Keys[sortedSchemaObjects.Count - 1];
			long minorVersionToUpdateTo = sortedSchemaObjects[majorVersionToUpdateTo].Keys[sortedSchemaObjects[majorVersionToUpdateTo].Count - 1];

			//do this here so that db violations happen and we need to roll back
			DataTools.DeleteRecord(connection, transaction, "DELETE FROM " + VERSION_TABLE + whereString);
			// The new version row is inserted before any update runs; it stays only if the whole
			// transaction commits.
			SqlInsertCommandString command = new SqlInsertCommandString(VERSION_TABLE, connection.DBType);
			command.AddField(MAJOR_VERSION_FIELD, majorVersionToUpdateTo);
			command.AddField(MINOR_VERSION_FIELD, minorVersionToUpdateTo);
			command.AddField(TYPE_FIELD, this.Type);
			DataTools.ExecuteNonQuery(connection, transaction, command.ToString());

			foreach (long majorVersion in sortedSchemaObjects.Keys)
			{
				foreach (long minorVersion in sortedSchemaObjects[majorVersion].Keys)
				{
					// Updates run in ascending major and then minor order, and each gets this
					// manager's connection information before it runs.
					SchemaUpdateObject schemaUpdateObj = sortedSchemaObjects[majorVersion][minorVersion];
					schemaUpdateObj.ConnectionInformation = this.ConnectionInformation;

					// The first failure stops the loop, so later updates are never attempted.
					ec.CombineErrorCode(schemaUpdateObj.Run(helper));
					if (ec.Success == false)
					{
						//return if there are problems
						return ec;
					}
				}
			}

			return ec;
		}

		/// <summary>
		/// Keeps only updates newer than the database; for database 2.3, update 2.4 and 3.0 are
		/// kept while 2.3 and 1.9 are dropped.
		/// </summary>
		protected SortedList<long, SortedList<long, SchemaUpdateObject>> GetSchemaObjectsToExecute(long databaseMajorVersion, long databaseMinorVersion)
		{
			List<SchemaUpdateObject> schemaObjectList = GetSchemaUpdateObjects();
			
			SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = new SortedList<long, SortedList<long, SchemaUpdateObject>>();

			foreach (SchemaUpdateObject schemaObj in schemaObjectList)
			{
				if (schemaObj.MajorVersion >= databaseMajorVersion)
				{
					if (schemaObj.MajorVersion != databaseMajorVersion || schemaObj.MinorVersion > databaseMinorVersion)
					{
						if (!sortedSchemaObjects.ContainsKey(schemaObj.MajorVersion))
						{
							sortedSchemaObjects.Add(schemaObj.MajorVersion, new SortedList<long, SchemaUpdateObject>());
						}

						// SortedList.Add throws on a duplicate major.minor pair, so two updates
						// with the same version make this method throw.
						sortedSchemaObjects[schemaObj.MajorVersion].Add(schemaObj.MinorVersion, schemaObj);
					}
				}
			}

			return sortedSchemaObjects;
		}

		/// <summary>
		/// Unlike GetSchemaObjectsToExecute, duplicate versions are skipped here and the first one
		/// listed wins; with an empty list the ref arguments keep their incoming values.
		/// </summary>
		public void GetHighestSupportedApplicationVersion(ref long applicationMajorVersion, ref long applicationMinorVersion, ref bool changeAffectsLinkedApplications)
		{
			List<SchemaUpdateObject> schemaObjectList = GetSchemaUpdateObjects();

			SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = new SortedList<long, SortedList<long, SchemaUpdateObject>>();

			foreach (SchemaUpdateObject schemaObj in schemaObjectList)
			{
				if (!sortedSchemaObjects.ContainsKey(schemaObj.MajorVersion))
				{
					sortedSchemaObjects.Add(schemaObj.MajorVersion, new SortedList<long,SchemaUpdateObject>());
				}

				if (!sortedSchemaObjects[schemaObj.MajorVersion].ContainsKey(schemaObj.MinorVersion))
				{
					sortedSchemaObjects[schemaObj.MajorVersion].Add(schemaObj.MinorVersion, schemaObj);
				}
			}


			if (sortedSchemaObjects.Count > 0)
			{
				// The last keys of the sorted lists are the largest, so for updates 1.2, 2.0 and
				// 2.5 the result is 2.5.
				applicationMajorVersion = sortedSchemaObjects.Keys[sortedSchemaObjects.Count - 1];
				applicationMinorVersion = sortedSchemaObjects[applicationMajorVersion].Keys[sortedSchemaObjects[applicationMajorVersion].Count - 1];
				changeAffectsLinkedApplications = sortedSchemaObjects[applicationMajorVersion][applicationMinorVersion].ChangeAffectsLinkedApplications;
			}
		}

		/// <summary>
		/// Opens its own connection without a transaction, just to read the stored version.
		/// </summary>
		public void GetVersionFromDatabase(DatabaseConnectionInformation connectionInformation, ref long majorVersion, ref long minorVersion)
		{
			using (LorreviaConnection connection = new LorreviaConnection(connectionInformation))
			{
				connection.Open();
				GetVersionFromDatabase(connection, null, ref majorVersion, ref minorVersion);
			}
		}

		/// <summary>
		/// The ref arguments are left as they came in when no row exists, so callers set them first
		/// to spot that case.
		/// </summary>
		public void GetVersionFromDatabase(LorreviaConnection connection, IDbTransaction transaction, ref long databaseMajorVersion, ref long databaseMinorVersion)
		{
			string whereString = " WHERE " + connection.Provider.DelimitEqual("type", this.Type);
			
			// TOP 1 takes one row even if several rows share the type.
			string sql = "SELECT TOP 1 * FROM " + VERSION_TABLE + whereString;

			System.Data.DataRow versionRow = DataTools.GetDataRow(connection, transaction, sql);

			if (versionRow != null)
			{
				// The major and minor fields are converted with DataTools.ToType to long.
				databaseMajorVersion = DataTools.ToType<long>(versionRow[MAJOR_VERSION_FIELD]);
				databaseMinorVersion = DataTools.ToType<long>(versionRow[MINOR_VERSION_FIELD]);
			}
		}

		/// <summary>
		/// Each call builds the list afresh in the subclass; both GetSchemaObjectsToExecute and
		/// GetHighestSupportedApplicationVersion call it.
		/// </summary>
		public abstract List<SchemaUpdateObject> GetSchemaUpdateObjects();

		/// <summary>
		/// Returns the same list it was given, with any updates beyond the remote level removed in
		/// place; any exception leaves the list as it is at that point.
		/// </summary>
		public static List<SchemaUpdateObject> FilterUpdateObjectsForLicense(DatabaseConnectionInformation adminDBInfo, DatabaseConnectionInformation dbInfo, List<SchemaUpdateObject> schemaUpdates, ApplicationType appType, Licensing.ProgramLicense license, string miscVersionInformationType = "")
		{
			try
			{
				// Filtering only goes on when a debugger is attached; otherwise the list comes
				// back untouched.
				if (!Debugger.IsAttached)
				{
					return schemaUpdates;
				}

				if (ForceUseAllSchemaObjects)
				{
					return schemaUpdates;
				}

				// A missing entry assembly, or one whose full name contains the fixed marker,
				// skips filtering.
				Assembly entryAssembly = Assembly.GetEntryAssembly();
				if (entryAssembly == null || entryAssembly.FullName.ToLower().Contains("BRALANORFogBugz".ToLower()))
				{
					//BRALANOR utilities are trusted and need all information just the same.
					return schemaUpdates;
				}

				// The lookup date is today, moved forward by 18 days for the servers listed below.
				DateTime dateTime = DateTime.Today;

				if (dbInfo != null)
				{
					//we have data on whether or not we are connecting to a live database...
					if (dbInfo.ServerName.ToLower() == "hosta.example" || dbInfo.ServerName.ContainsCaseInsensitive("hostb.example") || dbInfo.ServerName.ToLower() == "hostc.example\\sql12" || dbInfo.ServerName.ToLower() == "hostd.example\\sql12" || dbInfo.ServerName.ToLower() == "hoste.example\\inst14")
					{
						return schemaUpdates;
					}

					List<string> serversWithDateAdjustments = new List<string>(new string[] { "hostf.example", "hostg.example", "hosth.example", "hosti.example" });
					string serverName = dbInfo.ServerName.ToLower();
					string instanceName = string.Empty;
					// A name such as "server\instance" is split at the first backslash, so the
					// list checks use only the server part.
					int index = serverName.IndexOf('\\');
					if (index > 0)
					{
						if (index < serverName.Length)
						{
							instanceName = serverName.Substring(index + 1);
						}
						serverName = serverName.Substring(0, index);
					}

					// Instances whose name starts with "dev" in any case skip filtering.
					if (instanceName.StartsWith("dev", StringComparison.OrdinalIgnoreCase))
					{
						return schemaUpdates;
					}

					if (serversWithDateAdjustments.Contains(serverName))
					{
						dateTime = dateTime.AddDays(18);
					}
				}

				DataSet changeLogData = new DataSet();
				// If the update log cannot be reached or the stored procedure fails, the list is
				// returned unchanged.
				using (LorreviaConnection updateLogConnection = new LorreviaConnection(DatabaseType.Microsoft_SQL,
					"uid=<username>;pwd=<password>;server=updatelog.example;database=UpdateLog;Pooling=true;Connection Lifetime=30;Max Pool Size=100;Min Pool Size=5;Connection Timeout=20;"))
				{
					try
					{
						updateLogConnection.Open();
						using (LorreviaCommand command = new LorreviaCommand(updateLogConnection.DBType, "GetSchemaChangesAsOfDate", updateLogConnection))
						{
							command.CommandType = CommandType.StoredProcedure;
							LorreviaParameter parameter = new LorreviaParameter(updateLogConnection.DBType);
							parameter.ParameterName = "@date";
							parameter.Value = dateTime.Date;
							command.Parameters.Add(parameter.InnerParameter);
							LorreviaDataAdapter dataAdapter = new LorreviaDataAdapter(updateLogConnection.DBType, command);
							dataAdapter.Fill(changeLogData);
						}
					}
					catch (Exception)
					{
						//cannot connect right now...so leave schema updates intact.
						return schemaUpdates;
					}
				}

				// Both values stay 0 unless a matching row parses, and that case is taken as no
				// data.
				int client = 0;
				int server = 0;

				foreach (DataRow row in changeLogData.Tables[0].Rows)
				{
					// A row must match both the application type as an integer and the misc
					// version type, compared trimmed and in lower case.
					if (row["application"].ToType<int>() == appType.ToType<int>() && row["miscVersionInformationType"].ToType<string>().ToLower().Trim() == miscVersionInformationType.ToLower().Trim())
					{
						string versionFromWebService = row["version"].ToType<string>();
						// The version text is expected to hold two numbers split by a single
						// space, the server level and then the client level; the first row that
						// splits this way ends the search.
						string[] versionComponents = versionFromWebService.Split(' ');
						if (versionComponents.Length == 2)
						{
							int.TryParse(versionComponents[0], out server);
							int.TryParse(versionComponents[1], out client);
							break;
						}
					}
				}

				// With no usable row, every update is kept.
				if (client==0 && server==0)
				{
					//we didn't get any data back...so there is nothing to do.
					return schemaUpdates;
				}

				//iterate through the schema updates and remove any which violate license...
				for (int i = schemaUpdates.Count - 1; i >= 0; i--)
				{
					// The loop walks backward so that RemoveAt does not shift the items still to
					// be checked; with server 3 and client 2, an update 3.5 is removed and 3.1 is
					// kept.
					SchemaUpdateObject schemaUpdate = schemaUpdates[i];
					//check for violations of the license - clients can only recieve the level specified by the webservice for the date provided.
					if (schemaUpdate.MajorVersion >= server && schemaUpdate.MinorVersion > client)
					{
						//this is a schemaUpdate which is banned after doing a license check...
						schemaUpdates.RemoveAt(i);
					}
				}

			}
			catch (Exception)
			{
				//do nothing...we don't want anyone to stop running because the web service isn't online
			}

			// The list that comes back is the same instance that was passed in, with any removals
			// already made to it.
			return schemaUpdates;
		}
	}
}
