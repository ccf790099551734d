using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.Tools;

namespace MelveTor.SharedDataBaseGroups
{
    /// <summary>
    /// Loads and saves the shared database groups of the admin database (SharedDatabaseGroups and
    /// their SharedDatabaseGroupDetails, one database per application) through SharedDBGroupsDataSet.
    /// </summary>
    public class SharedDBGroupsManager
    {
        private readonly DatabaseConnectionInformation _AdminConnectionInformation;
        private SharedDBGroupsDataSet _DataSet = new SharedDBGroupsDataSet();

        public SharedDBGroupsManager(DatabaseConnectionInformation adminConnectionInformation)
        {
            _AdminConnectionInformation = adminConnectionInformation;
        }

        public SharedDBGroupsDataSet DataSet
        {
            get { return _DataSet; }
        }

        /// <summary>
        /// Reads all groups and their details into a fresh DataSet.
        /// </summary>
        public void LoadSharedDBGroups()
        {
            _DataSet = new SharedDBGroupsDataSet();
            DataSetTools.FillDataSet(_AdminConnectionInformation, _DataSet, string.Empty, _DataSet.SharedDatabaseGroups.TableName);
            DataSetTools.FillDataSet(_AdminConnectionInformation, _DataSet, string.Empty, _DataSet.SharedDatabaseGroupDetails.TableName);
            _DataSet.AcceptChanges();
        }

        /// <summary>
        /// Writes the changed groups first and their details after them, on the caller's transaction.
        /// </summary>
        public ErrorCode SaveSharedDBGroups(LorreviaConnection connection, IDbTransaction transaction)
        {
            try
            {
                DataSetTools.SaveDataSetToDatabase(connection, transaction, _DataSet,
                    new List<string> { _DataSet.SharedDatabaseGroups.TableName, _DataSet.SharedDatabaseGroupDetails.TableName });
                return new ErrorCode(true);
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Failed to save the shared database groups.", ExceptionTools.GetExceptionDetailsString(ex));
            }
        }

        /// <summary>
        /// The loaded group with the name (ignoring case), or null.
        /// </summary>
        public SharedDBGroupsDataSet.SharedDatabaseGroupsRow GetSharedDBGroupRow(string groupName)
        {
            return _DataSet.SharedDatabaseGroups.FirstOrDefault(group => group.RowState != DataRowState.Deleted
                                                                        && !group.IssharedDBGroupNameNull() && group.sharedDBGroupName.EqualsIgnoreCase(groupName));
        }

        /// <summary>
        /// The names of the loaded groups, in the order they were read.
        /// </summary>
        public List<string> GetSharedDBGroupNames()
        {
            return _DataSet.SharedDatabaseGroups
                           .Where(group => group.RowState != DataRowState.Deleted && !group.IssharedDBGroupNameNull())
                           .Select(group => group.sharedDBGroupName)
                           .ToList();
        }

        /// <summary>
        /// The names of the groups whose entry for the application is the named database.
        /// </summary>
        public List<string> GetDatabaseGroupNamesForDatabase(ApplicationType application, string databaseName)
        {
            return _DataSet.SharedDatabaseGroupDetails
                           .Where(detail => detail.RowState != DataRowState.Deleted && !detail.IsapplicationNull() && detail.application == (int)application
                                            && !detail.IsdatabaseNameNull() && detail.databaseName.EqualsIgnoreCase(databaseName)
                                            && detail.SharedDatabaseGroupsRow != null)
                           .Select(detail => detail.SharedDatabaseGroupsRow.sharedDBGroupName)
                           .Distinct()
                           .ToList();
        }

        /// <summary>
        /// Compares two server names, taking "." , "(local)", "localhost" and this machine's name as
        /// the same server, instance names included (for example ".\SQLEXPRESS" and "PC1\SQLEXPRESS").
        /// </summary>
        public static bool ServersAreEquals(string firstServer, string secondServer)
        {
            return string.Equals(NormalizeServer(firstServer), NormalizeServer(secondServer), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the server name points at this machine.
        /// </summary>
        public static bool IsLocalServer(string serverName)
        {
            string machine = NormalizeServer(serverName).Split('\\')[0];
            return machine.EqualsIgnoreCase(Environment.MachineName);
        }

        private static string NormalizeServer(string serverName)
        {
            string server = (serverName ?? string.Empty).Trim();
            string[] parts = server.Split(new[] { '\\' }, 2);
            string machine = parts[0];
            if (machine == "." || machine.EqualsIgnoreCase("(local)") || machine.EqualsIgnoreCase("localhost") || machine == "127.0.0.1")
            {
                machine = Environment.MachineName;
            }
            return parts.Length > 1 ? machine + "\\" + parts[1] : machine;
        }
    }
}
