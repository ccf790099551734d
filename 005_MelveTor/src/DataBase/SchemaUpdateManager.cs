/*
 * Tracks a database schema version as a major.minor pair stored in a one-row version table, and
 * applies versioned update objects that a subclass supplies through GetSchemaUpdateObjects.
 * NeedsSchemaChanges compares the stored version with the highest version among those objects and
 * fills a SchemaChangesEventArgs. PerformSchemaChanges writes the new version row and then runs
 * every object newer than the stored version, in ascending order, inside one transaction.
 * StampWithApplicationDatabaseVersion writes the highest known version without running anything.
 * Each of these opens its own connection and transaction and first creates the version table if it
 * is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelveTor.Data.SqlClient;
using MelveTor.Data;
using System.Data;
using MelveTor.Tools;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.DataBase
{
    public abstract class SchemaUpdateManager
    {
        #region fields
        /// <summary>
        /// The table keeps one row; these two field names are also the keys GetVersionFromDatabase
        /// reads from it.
        /// </summary>
        public const string VERSION_TABLE = "DatabaseVersionInformation";
        public const string MAJOR_VERSION_FIELD = "MajorVersion";
        public const string MINOR_VERSION_FIELD = "MinorVersion";

        private DatabaseConnectionInformation _ConnectionInformation;
        #endregion

        #region methods
        /// <summary>
        /// Called afresh by every method that needs the list. Two objects with the same major and
        /// minor make the Add calls in GetSchemaObjectsToExecute and
        /// StampWithApplicationDatabaseVersion throw, while GetHighestSupportedApplicationVersion
        /// keeps the first.
        /// </summary>
        public abstract List<SchemaUpdateObject> GetSchemaUpdateObjects();
        #endregion

        #region events

        #endregion

        #region event handlers

        #endregion

        #region properties
        /// <summary>
        /// Assigning a different instance raises OnConnectionInformationSet; the constructor writes
        /// the field directly, so the hook is not called for the initial value.
        /// </summary>
        public DatabaseConnectionInformation ConnectionInformation
        {
            get { return _ConnectionInformation; }
            set 
            {
                if (value == _ConnectionInformation)
                    return;
                _ConnectionInformation = value;
                OnConnectionInformationSet(value);
            }
        }
        #endregion

        public SchemaUpdateManager(DatabaseConnectionInformation connectionInformation)
        {
            _ConnectionInformation = connectionInformation;
        }

        /// <summary>
        /// Returns true when the stored version is older than the highest known version. Errors
        /// from the version-table check, a too-old application or exceptions are added to
        /// e.ErrorCode instead of being thrown.
        /// </summary>
        public virtual bool NeedsSchemaChanges(SchemaChangesEventArgs e)
        {
            bool needsSchemaChanges = false;
            using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
            {
                IDbTransaction transaction = null;
                try
                {
                    connection.Open();
                    transaction = connection.BeginTransaction();

                    // These stay -1 when the version table has no row, which makes every update
                    // object with a non-negative major count as pending.
                    long dbMajorVersion = -1;
                    long dbMinorVersion = -1;

                    long appMajorVersion = -1;
                    long appMinorVersion = -1;

                    //Check for version table
                    SchemaHelper schemaHelper = new SchemaHelper(connection, transaction);
                    ErrorCode err = CheckForVersionTable(schemaHelper);
                    if (!err.Success)
                    {
                        transaction.Rollback();
                        e.ErrorCode.CombineErrorCode(err);
                        return false;
                    }

                    //Get version from database
                    GetVersionFromDatabase(connection, transaction, ref dbMajorVersion, ref dbMinorVersion);

                    //Get schema statements to execute
                    SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = GetSchemaObjectsToExecute(dbMajorVersion, dbMinorVersion);

                    bool changeAffectsLinkedApplications = false;
                    GetHighestSupportedApplicationVersion(dbMajorVersion, dbMinorVersion, ref appMajorVersion, ref appMinorVersion, ref changeAffectsLinkedApplications);
                    e.ChangeAffectsLinkedApplications = changeAffectsLinkedApplications;

                    // Both strings are major.minor, for example 3.1; with no update objects the
                    // expected version stays -1.-1.
                    e.ExpectedDBVersion = appMajorVersion.ToString() + "." + appMinorVersion.ToString();
                    e.ActualDBVersion = dbMajorVersion.ToString() + "." + dbMinorVersion.ToString();

                    //Check for new version
                    if (appMajorVersion < dbMajorVersion || (appMajorVersion == dbMajorVersion && appMinorVersion < dbMinorVersion))
                    {
                        transaction.Rollback();//end because we don't need to use the transaction
                        GetHighestSupportedApplicationVersion(dbMajorVersion, dbMinorVersion, ref appMajorVersion, ref appMinorVersion, ref changeAffectsLinkedApplications);
                        e.ChangeAffectsLinkedApplications = changeAffectsLinkedApplications;
                        // Example: stored 3.2 with highest known 3.1 takes this branch, while
                        // stored 3.1 with known 3.1 falls through and needs no change.
                        e.ErrorCode.CombineErrorCode(new ErrorCode(false, string.Format("Your application needs to be updated before using this database.  The database has been updated with a newer version of this program.\r\n\r\nCurrent Database Version:\t\t{0}.{1}\r\nApplication Version:\t\t\t{2}.{3}", dbMajorVersion, dbMinorVersion, appMajorVersion, appMinorVersion)));
                        return false;
                    }

                    //Set properties
                    if (dbMajorVersion < appMajorVersion)
                    {
                        // A major change also gathers the reason text of every pending object; a
                        // minor change leaves ReasonMessage at its default.
                        e.SchemaChangeType = SchemaChangeType.Major;
                        e.ReasonMessage = GetReasonMessage(sortedSchemaObjects);
                        needsSchemaChanges = true;
                    }
                    else if (dbMajorVersion == appMajorVersion && dbMinorVersion < appMinorVersion)
                    {
                        e.SchemaChangeType = SchemaChangeType.Minor;
                        needsSchemaChanges = true;
                    }

                    // Committed even when nothing is pending, so a version table that
                    // CheckForVersionTable just created is kept.
                    transaction.Commit();
                }
                catch (System.Exception expt)
                {
                    e.ErrorCode.CombineErrorCode(new ErrorCode(false, "Your application may need to be updated before using this database.  We encountered an unexpected problem checking the database version.\r\n\r\n" + MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(expt)));
                    if (transaction != null)
                        transaction.Rollback();
                }
            }
            return needsSchemaChanges;
        }
        public ErrorCode PerformSchemaChanges()
        {
            string connectionString = ConnectionInformation.ConnectionString + "; Connect Timeout=3600";//1 hours

            using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation.DBType, connectionString))
            {
                IDbTransaction transaction = null;
                try
                {
                    connection.Open();

                    transaction = connection.BeginTransaction();

                    long dbMajorVersion = -1;
                    long dbMinorVersion = -1;

                    // These start at 0 rather than -1, so with no update objects the check below
                    // passes only when the stored major is 0 or less.
                    long appMajorVersion = 0;
                    long appMinorVersion = 0;

                    //Check for version table
                    SchemaHelper helper = new SchemaHelper(connection, transaction);
                    ErrorCode err = CheckForVersionTable(helper);
                    // On failure the error is returned before any commit, so nothing from this
                    // transaction is committed.
                    if (!err.Success)
                        return err;

                    //Get version from database
                    GetVersionFromDatabase(connection, transaction, ref dbMajorVersion, ref dbMinorVersion);

                    //Get schema statements to execute
                    SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = GetSchemaObjectsToExecute(dbMajorVersion, dbMinorVersion);
                    bool changeAffectsLinkedApplications = false;
                    GetHighestSupportedApplicationVersion(dbMajorVersion, dbMinorVersion, ref appMajorVersion, ref appMinorVersion, ref changeAffectsLinkedApplications);
                    //Check for new version
                    if (appMajorVersion < dbMajorVersion)
                    {
                        // Only major numbers are compared here: stored 3.5 with highest known 3.1
                        // continues, and GetSchemaObjectsToExecute returns nothing for it.
                        return new ErrorCode(false, "Application needs to be updated before using this database.");
                    }

                    //Perform needed updates
                    if (sortedSchemaObjects.Count > 0)
                    {
                        // RunSchemaUpdates needs a non-empty list, which the Count check
                        // guarantees; if it fails, everything written in this transaction,
                        // including the new version row, is rolled back.
                        err = this.RunSchemaUpdates(connection, transaction, helper, sortedSchemaObjects);
                        if (!err.Success)
                        {
                            transaction.Rollback();
                            return err;
                        }
                    }

                    transaction.Commit();
                }
                catch (System.Exception e)
                {
                    if (transaction != null)
                        transaction.Rollback();
                    return new ErrorCode(false, "Unexpected error Updating Database.", MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(e));
                }
            }
            return new ErrorCode();
        }
        /// <summary>
        /// Overwrites the stored version with the highest version among the update objects without
        /// running any of them; with no objects it writes 0.0.
        /// </summary>
        public virtual ErrorCode StampWithApplicationDatabaseVersion()
        {
            using (LorreviaConnection connection = new LorreviaConnection(this.ConnectionInformation))
            {
                IDbTransaction transaction = null;
                try
                {
                    connection.Open();

                    transaction = connection.BeginTransaction();

                    long dbMajorVersion = 0;
                    long dbMinorVersion = 0;

                    //Check for version table
                    SchemaHelper helper = new SchemaHelper(connection, transaction);
                    ErrorCode err = CheckForVersionTable(helper);
                    if (!err.Success)
                    {
                        transaction.Rollback();
                        return err;
                    }

                    //Create DB version object
                    List<SchemaUpdateObject> schemaUpdateObjectList = GetSchemaUpdateObjects();

                    SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = new SortedList<long, SortedList<long, SchemaUpdateObject>>();

                    //Create sorted list to get highest version
                    foreach (SchemaUpdateObject schemaObject in schemaUpdateObjectList)
                    {
                        if (!sortedSchemaObjects.ContainsKey(schemaObject.MajorVersion))
                            sortedSchemaObjects.Add(schemaObject.MajorVersion, new SortedList<long, SchemaUpdateObject>());
                        sortedSchemaObjects[schemaObject.MajorVersion].Add(schemaObject.MinorVersion, schemaObject);
                    }
                    // Keys are ascending, so after both loops the values hold the highest major
                    // and the highest minor within it; objects 1.4, 2.0 and 2.3 give 2.3.
                    foreach (long majorKey in sortedSchemaObjects.Keys)
                    {
                        dbMajorVersion = majorKey;
                        foreach (long minorKey in sortedSchemaObjects[majorKey].Keys)
                        {
                            dbMinorVersion = minorKey;
                        }
                    }

                    //Empty table and redefine info
                    DataTools.ExecuteNonQuery(connection, transaction, "DELETE FROM DatabaseVersionInformation");

                    // Clearing first and inserting one row keeps the table at the single row that
                    // GetVersionFromDatabase reads.
                    SqlInsertCommandString cmd = new SqlInsertCommandString(SchemaUpdateManager.VERSION_TABLE, connection.DBType);
                    cmd.AddField(SchemaUpdateManager.MAJOR_VERSION_FIELD, dbMajorVersion);
                    cmd.AddField(SchemaUpdateManager.MINOR_VERSION_FIELD, dbMinorVersion);
                    int rows = DataTools.ExecuteNonQuery(connection, transaction, cmd.ToString());
                    transaction.Commit();
                }
                catch (System.Exception e)
                {
                    if (transaction != null)
                        transaction.Rollback();
                    return new ErrorCode(false, "Unexpected error Updating Database.", MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(e));
                }
            }
            return new ErrorCode();
        }

        /// <summary>
        /// Joins the non-empty reason texts in ascending version order, one per line; reasons A on
        /// 2.1, none on 2.2 and B on 3.0 give A and B separated by a line break.
        /// </summary>
        protected string GetReasonMessage(SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects)
        {
            StringBuilder sb = new StringBuilder();
            foreach (long major in sortedSchemaObjects.Keys)
                foreach (long minor in sortedSchemaObjects[major].Keys)
                {
                    SchemaUpdateObject schemaObject = sortedSchemaObjects[major][minor];
                    string reason = schemaObject.ReasonMessage;
                    if (!string.IsNullOrEmpty(reason))
                    {
                        if (sb.Length > 0)
                            sb.Append("\r\n");
                        sb.Append(reason);
                    }
                }
            return sb.ToString();
        }
        /// <summary>
        /// Callers pass only a non-empty list, since it reads the last key at both levels. It
        /// writes the target version first, then runs each object in ascending order after giving
        /// it this manager's connection information. It stops at the first failure and returns the
        /// combined error, leaving the rollback to the caller.
        /// </summary>
        protected virtual ErrorCode RunSchemaUpdates(LorreviaConnection connection, IDbTransaction transaction, SchemaHelper helper, SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects)
        {
            ErrorCode err = new ErrorCode();

            //Update Version
            long majorVersion = sortedSchemaObjects.Keys[sortedSchemaObjects.Count - 1];
            // Example: pending 2.4, 2.7 and 3.1 give a version row of 3.1, then run 2.4, 2.7 and
            // 3.1 in that order.
            long minorVersion = sortedSchemaObjects[majorVersion].Keys[sortedSchemaObjects[majorVersion].Count - 1];

            // Runs in the caller's transaction, so if a later update fails, the rollback restores
            // the old version row.
            DataTools.DeleteRecord(connection, transaction, "DELETE FROM DatabaseVersionInformation");

            SqlInsertCommandString cmd = new SqlInsertCommandString(SchemaUpdateManager.VERSION_TABLE, connection.DBType);
            cmd.AddField(SchemaUpdateManager.MAJOR_VERSION_FIELD, majorVersion);
            cmd.AddField(SchemaUpdateManager.MINOR_VERSION_FIELD, minorVersion);
            DataTools.ExecuteNonQuery(connection, transaction, cmd.ToString());

            foreach (long majorKey in sortedSchemaObjects.Keys)
            {
                foreach (long minorKey in sortedSchemaObjects[majorKey].Keys)
                {
                    SchemaUpdateObject schemaObject = sortedSchemaObjects[majorKey][minorKey];
                    schemaObject.ConnectionInformation = this.ConnectionInformation;
                    err.CombineErrorCode(schemaObject.Run(helper));
                    if (!err.Success)
                        return err;
                }
            }
            return err;
        }
        /// <summary>
        /// Keeps only objects strictly newer than the given version, grouped by major and then
        /// minor so that enumeration is ascending; for stored 2.3, objects 1.9 and 2.3 are dropped
        /// while 2.4 and 3.0 are kept.
        /// </summary>
        protected SortedList<long, SortedList<long, SchemaUpdateObject>> GetSchemaObjectsToExecute(long databaseMajorVersion, long databaseMinorVersion)
        {
            List<SchemaUpdateObject> schemaUpdateObjectList = GetSchemaUpdateObjects();

            SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = new SortedList<long, SortedList<long, SchemaUpdateObject>>();

            //Create sorted list to get highest version and get only give a db version get the needed schema updates
            foreach (SchemaUpdateObject schemaObject in schemaUpdateObjectList)
            {
                // The major must be at least the stored major; within the stored major the minor
                // must be larger, while any higher major passes whatever its minor.
                if (schemaObject.MajorVersion >= databaseMajorVersion &&
                    (schemaObject.MajorVersion != databaseMajorVersion || schemaObject.MinorVersion > databaseMinorVersion))
                {
                    if (!sortedSchemaObjects.ContainsKey(schemaObject.MajorVersion))
                        sortedSchemaObjects.Add(schemaObject.MajorVersion, new SortedList<long, SchemaUpdateObject>());
                    sortedSchemaObjects[schemaObject.MajorVersion].Add(schemaObject.MinorVersion, schemaObject);
                }
            }

            return sortedSchemaObjects;
        }

        /// <summary>
        /// Reports only the highest known version: passing -1 for both stored numbers makes the
        /// full overload set the flag to false and skip the scan.
        /// </summary>
        public void GetHighestSupportedApplicationVersion
        (ref long applicationMajorVersion, ref long applicationMinorVersion, ref bool changeAffectsLinkedApplications)
        {
            GetHighestSupportedApplicationVersion(-1, -1,
                ref applicationMajorVersion, ref applicationMinorVersion, ref changeAffectsLinkedApplications);
        }
        /// <summary>
        /// Leaves all three outputs unchanged when there are no update objects. Otherwise it sets
        /// the highest known version. When a stored version is given, it scans the pending objects
        /// in version order and sets the flag on the first one with
        /// ChangeAffectsLinkedApplications. The scan only ever sets true, so callers start the flag
        /// at false.
        /// </summary>
        public void GetHighestSupportedApplicationVersion
            (long databaseMajorVersion, long databaseMinorVersion, ref long applicationMajorVersion, ref long applicationMinorVersion, ref bool changeAffectsLinkedApplications)
        {
            List<SchemaUpdateObject> schemaUpdateObjectList = GetSchemaUpdateObjects();

            SortedList<long, SortedList<long, SchemaUpdateObject>> sortedSchemaObjects = new SortedList<long, SortedList<long, SchemaUpdateObject>>();
            //Create sorted list to get highest version
            foreach (SchemaUpdateObject schemaObject in schemaUpdateObjectList)
            {
                if (!sortedSchemaObjects.ContainsKey(schemaObject.MajorVersion))
                    sortedSchemaObjects.Add(schemaObject.MajorVersion, new SortedList<long, SchemaUpdateObject>());
                // A duplicate major.minor pair keeps the first object in the list.
                if (!sortedSchemaObjects[schemaObject.MajorVersion].ContainsKey(schemaObject.MinorVersion))
                    sortedSchemaObjects[schemaObject.MajorVersion].Add(schemaObject.MinorVersion, schemaObject);
            }

            //Set highest version
            if (sortedSchemaObjects.Count > 0)
            {
                applicationMajorVersion = sortedSchemaObjects.Keys[sortedSchemaObjects.Count - 1];
                applicationMinorVersion = sortedSchemaObjects[applicationMajorVersion].Keys[sortedSchemaObjects[applicationMajorVersion].Count - 1];

                //Set if change affects other applications if given database version
                if (databaseMajorVersion < 0 && databaseMinorVersion < 0)
                {
                    changeAffectsLinkedApplications = false;
                    return;
                }

                // Example: stored 2.3 with objects 2.4 (unflagged), 2.5 (flagged) and 3.0; major 2
                // scans minors 4 and 5, finds the flag on 2.5, and both loops stop. A stored major
                // above the highest known major scans nothing.
                for (long i = databaseMajorVersion; i <= applicationMajorVersion; i++)
                {
                    if (sortedSchemaObjects.ContainsKey(i))
                    {

                        long startMinorVersion = 0;
                        long possibleUpdateMinorVersion = 0;
                        if (sortedSchemaObjects.ContainsKey(i))
                            possibleUpdateMinorVersion = sortedSchemaObjects[i].Keys[sortedSchemaObjects[i].Count - 1];

                        // Only the stored major starts past the stored minor; every later major
                        // starts at minor 0, so objects with negative minors there are never
                        // scanned.
                        if (i == databaseMajorVersion)
                            startMinorVersion = (databaseMinorVersion + 1);

                        for (long j = startMinorVersion; j <= possibleUpdateMinorVersion; j++)
                        {
                            if (sortedSchemaObjects[i].ContainsKey(j))
                            {
                                if (sortedSchemaObjects[i][j].ChangeAffectsLinkedApplications)
                                {
                                    changeAffectsLinkedApplications = true;
                                    break;
                                }
                            }
                        }
                        if (changeAffectsLinkedApplications)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens its own connection and reads without a transaction; the ref values stay as passed
        /// in when the table has no row.
        /// </summary>
        public static void GetVersionFromDatabase(DatabaseConnectionInformation connectionInformation, ref long majorVersion, ref long minorVersion)
        {
            using (LorreviaConnection connection = new LorreviaConnection(connectionInformation))
            {
                connection.Open();
                GetVersionFromDatabase(connection, null, ref majorVersion, ref minorVersion);
            }
        }
        public static void GetVersionFromDatabase(LorreviaConnection connection, IDbTransaction transaction, ref long databaseMajorVersion, ref long databaseMinorVersion)
        {
            // Reads whichever row comes first, and the writers in this class keep one row. With no
            // row, the caller's starting values stand as the version.
            string cmd = string.Format("SELECT TOP 1 * FROM {0}", VERSION_TABLE);
            DataRow dr = DataTools.GetDataRow(connection, transaction, cmd);
            if (dr != null)
            {
                databaseMajorVersion = MelveTor.Tools.DataTools.ToType<long>(dr[MAJOR_VERSION_FIELD]);
                databaseMinorVersion = MelveTor.Tools.DataTools.ToType<long>(dr[MINOR_VERSION_FIELD]);
            }
        }
        /// <summary>
        /// Creates the version table only when it is missing: first with the major column alone,
        /// then altering that column and adding the minor column, both bigint with -1 passed last.
        /// The alter result is not checked, and only a failure adding the minor column is returned.
        /// No row is inserted, so a new table reads as having no version.
        /// </summary>
        public static ErrorCode CheckForVersionTable(SchemaHelper helper)
        {
            if (!helper.TableExists(VERSION_TABLE))
            {
                string cmd = string.Format("Create Table {0}({1} bigint);", helper.Connection.Provider.DelimitTable(VERSION_TABLE), helper.Connection.Provider.DelimitColumn(MAJOR_VERSION_FIELD));
                DataTools.ExecuteNonQuery(helper.Connection, helper.Transaction, cmd);
                helper.AlterColumn(VERSION_TABLE, MAJOR_VERSION_FIELD, "bigint", false, -1);

                ErrorCode err = helper.CreateColumn(VERSION_TABLE, MINOR_VERSION_FIELD, "bigint", false, -1);
                if (!err.Success)
                    return err;
            }
            return new ErrorCode();
        }
        #region virtual methods

        #endregion

        #region protected methods

        #endregion

        #region private methods

        #endregion

        #region event handlers

        #endregion

        #region virtual event handlers
        /// <summary>
        /// Occurs when the Connection object is set.
        /// </summary>
        protected virtual void OnConnectionInformationSet(DatabaseConnectionInformation connectionInformation)
        {
        }
        #endregion
    }
    /// <summary>
    /// Holds a needs-update flag together with an ErrorCode that is created once and cannot be
    /// replaced.
    /// </summary>
    public class NeedsSchemaUpdateObject
    {
        #region fields
        private bool _NeedsUpdate;
        private ErrorCode _ErrorCode = new ErrorCode();
        #endregion

        #region events

        #endregion

        #region event handlers

        #endregion

        #region properties
        public bool NeedsUpdate
        {
            get { return _NeedsUpdate; }
            set
            {
                if (_NeedsUpdate == value)
                    return;
                _NeedsUpdate = value;
            }
        }
        public ErrorCode ErrorCode
        {
            get { return _ErrorCode; }
        }
        #endregion
    }
    /// <summary>
    /// An immutable major.minor pair; the -1 initializers are always overwritten by the only
    /// constructor.
    /// </summary>
    public class SchemaVersion
    {
        #region fields
        private long _Major = -1;
        private long _Minor = -1;
        #endregion

        #region events

        #endregion

        #region event handlers

        #endregion

        #region properties
        public long Major
        {
            get { return _Major; }
        }
        public long Minor
        {
            get { return _Minor; }
        }
        #endregion

        public SchemaVersion(long major, long minor)
        {
            _Major = major;
            _Minor = minor;
        }

        #region methods
        #endregion

        #region overridden methods

        #endregion

        /// <summary>
        /// Compares the argument against this instance and returns true when the argument is at or
        /// above it: with this at 2.3, arguments 2.5 or 3.0 give true, while 2.1 or 1.9 give false.
        /// </summary>
        public bool IsGreaterOrEqualTo(SchemaVersion version)
        {
            if (version.Major > this.Major)
            {
                return true;
            }
            else if (version.Major == this.Major && version.Minor >= this.Minor)
            {
                return true;
            }
            return false;
        }

        #region static methods

        #endregion

        #region private methods

        #endregion

        #region event handlers

        #endregion

        #region virtual event handlers

        #endregion
    }
    /// <summary>
    /// Carries the results of NeedsSchemaChanges back to the caller. Both ErrorCode properties are
    /// created with the object and cannot be replaced, so errors are merged into them, as
    /// NeedsSchemaChanges does through CombineErrorCode.
    /// </summary>
    public class SchemaChangesEventArgs : EventArgs
    {
        private string _ExpectedDBVersion;
        private string _ActualDBVersion;
        private string _ReasonMessage = string.Empty;
        private SchemaChangeType _SchemaChangeType;
        private ErrorCode _WarningErrorCode = new ErrorCode();
        private ErrorCode _ErrorCode = new ErrorCode();
        private bool _ChangeAffectsLinkedApplications;

        #region fields

        #endregion

        #region events

        #endregion

        #region event handlers

        #endregion

        #region properties
        /// <summary>
        /// Set as major.minor text, for example 3.1; ActualDBVersion uses the same form for the
        /// stored version.
        /// </summary>
        public string ExpectedDBVersion
        {
            get { return _ExpectedDBVersion; }
            set
            {
                if (_ExpectedDBVersion == value)
                    return;
                _ExpectedDBVersion = value;
            }
        }
        public string ActualDBVersion
        {
            get { return _ActualDBVersion; }
            set
            {
                if (_ActualDBVersion == value)
                    return;
                _ActualDBVersion = value;
            }
        }
        public string ReasonMessage
        {
            get { return _ReasonMessage; }
            set
            {
                if (_ReasonMessage == value)
                    return;
                _ReasonMessage = value;
            }
        }
        /// <summary>
        /// Stays at the enum default unless NeedsSchemaChanges finds a major or minor change.
        /// </summary>
        public SchemaChangeType SchemaChangeType
        {
            get { return _SchemaChangeType; }
            set
            {
                if (_SchemaChangeType == value)
                    return;
                _SchemaChangeType = value;
            }
        }
        public bool ChangeAffectsLinkedApplications
        {
            get { return _ChangeAffectsLinkedApplications; }
            set
            {
                if (_ChangeAffectsLinkedApplications == value)
                    return;
                _ChangeAffectsLinkedApplications = value;
            }
        }
        public ErrorCode WarningErrorCode
        {
            get { return _WarningErrorCode; }
        }
        public ErrorCode ErrorCode
        {
            get { return _ErrorCode; }
        }
        #endregion

        #region methods
        #endregion

        #region overridden methods

        #endregion

        #region static methods

        #endregion

        #region private methods

        #endregion

        #region event handlers

        #endregion

        #region virtual event handlers

        #endregion
    }
}
