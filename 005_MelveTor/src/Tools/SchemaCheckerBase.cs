/*
 * Runs registered schema upgrades in two phases against the database in
 * DatabaseConnectionInformation. Subclasses fill dictChanges with check and change pairs.
 * CheckNeedsSchemaChanges runs every check and queues the change of each that returns true.
 * PerformSchemaChanges then runs the queued changes in one transaction and stops with a rollback
 * at the first failing ErrorCode. The queue is private state shared by the two calls, so
 * PerformSchemaChanges has nothing to run unless CheckNeedsSchemaChanges ran first on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.Tools;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools
{
    public class SchemaCheckerBase
    {
        protected delegate bool CheckForSchemaChangeDelegate(SchemaHelper schemaHelper);

        protected delegate ErrorCode PerformSchemaChangeDelegate(SchemaHelper schemaHelper);

        protected SchemaChangesEventArgs schemaArgs;
        /// <summary>
        /// Filled by CheckNeedsSchemaChanges and emptied only after PerformSchemaChanges commits.
        /// </summary>
        private readonly List<PerformSchemaChangeDelegate> listNeedsChange = new List<PerformSchemaChangeDelegate>();

        /// <summary>
        /// Dictionary enumeration order is not guaranteed, so checks and changes should not depend
        /// on running in the order they were registered.
        /// </summary>
        protected Dictionary<CheckForSchemaChangeDelegate, PerformSchemaChangeDelegate> dictChanges =
            new Dictionary<CheckForSchemaChangeDelegate, PerformSchemaChangeDelegate>();

        public SchemaCheckerBase(SchemaChangesEventArgs schemaArgs)
        {
            this.schemaArgs = schemaArgs;
            // The constructor writes Minor into the shared args object, so a subclass that needs
            // another change type must set it after base construction.
            schemaArgs.SchemaChangeType = SchemaChangeType.Minor;
        }

        public DatabaseType DBType => DatabaseConnectionInformation.DBType;
        public DatabaseConnectionInformation DatabaseConnectionInformation { get; set; }

        public string ConnectionString => DatabaseConnectionInformation == null
            ? string.Empty
            : DatabaseConnectionInformation.ConnectionString;

        /// <summary>
        /// Typically the object created to hold information for autogenerating client applications
        /// </summary>
        public object ApplicationDatabaseSettingsObject { get; set; }

        /// <summary>
        /// Some tools like Data Transfer require the admin database connection to store job and saved run information
        /// </summary>
        public DatabaseConnectionInformation AdminDatabaseConnectionInformation { get; set; }

        public virtual bool CheckNeedsSchemaChanges()
        {
            listNeedsChange.Clear();

            // With no connection string there is nothing to check, and this is reported as no
            // changes needed.
            if (string.IsNullOrEmpty(ConnectionString))
                return false;

            using (var connection = new LorreviaConnection(DBType, ConnectionString))
            {
                try
                {
                    connection.Open();
                    var transaction = connection.BeginTransaction();
                    // The checks read through a SchemaHelper bound to this connection and
                    // transaction.
                    var schemaHelper = new SchemaHelper(connection, transaction);
                    foreach (var check in dictChanges.Keys)
                        if (check(schemaHelper))
                            listNeedsChange.Add(dictChanges[check]);
                }
                catch
                {
                    // Any exception while checking returns false, and changes queued before the
                    // error stay in the list.
                    return false;
                }
            }
            return listNeedsChange.Count > 0;
        }

        public virtual ErrorCode PerformSchemaChanges()
        {
            var returnValue = new ErrorCode(true);
            using (var connection = new LorreviaConnection(DBType, ConnectionString))
            {
                IDbTransaction transaction = null;
                try
                {
                    connection.Open();
                    transaction = connection.BeginTransaction();
                    var schemaHelper = new SchemaHelper(connection, transaction);
                    foreach (var perform in listNeedsChange)
                    {
                        returnValue = perform(schemaHelper);
                        // The first failure rolls back every change made in this run and returns
                        // that ErrorCode; the queue is kept, so a later call runs all of them
                        // again.
                        if (!returnValue.Success) {
                            transaction.Rollback();
                            return returnValue;
                        }

                    }

                    // Commit is skipped when transaction.Connection is null.
                    if (transaction.Connection != null)
                        transaction.Commit();
                    // Because the queue is cleared after commit, a second call without a new check
                    // runs nothing.
                    listNeedsChange.Clear();
                }
                catch (Exception ex)
                {
                    transaction?.Rollback();
                    // On an exception that follows no reported failure, a generic error with the
                    // exception details is returned; an ErrorCode that already reports failure is
                    // returned as it is.
                    if (returnValue.Success)
                        return new ErrorCode(false, "An error occurred while trying to update the Database.",
                            ExceptionTools.GetExceptionDetailsString(ex, null));
                    return returnValue;
                }
            }
            return returnValue;
        }
    }
}
