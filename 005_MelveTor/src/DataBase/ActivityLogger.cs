/*
 * Keeps a small table that records when the database was last used and whether record deletion is
 * blocked. Update and SetDeleteFlag both go through UpdateField, which opens its own connection
 * and transaction, creates the table and its row if missing, and writes one datetime column.
 * CanDelete stamps activity first and then reads the DONT_DELETE_NAME column: a stored time means
 * blocked, NULL means allowed.
 */
using System;
using MelveTor.Data;
using System.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.DataBase
{
    /// <summary>
    /// Logs database activity with field
    /// </summary>
    public class ActivityLogger
    {
        /// <summary>
        /// The table holds one datetime column for each constant below; CheckForTable creates it on
        /// the first write and CheckForEntry gives it a row.
        /// </summary>
        public const string TABLE_NAME = "_dbActivity";
        public const string ACTIVITY_NAME = "la";
        public const string DONT_DELETE_NAME = "dd";

        public DatabaseConnectionInformation ConnectionInformation { get; private set; }

        public ActivityLogger(DatabaseConnectionInformation connectionInformation)
        {
            ConnectionInformation = connectionInformation;
        }

        /// <summary>
        /// Updates the date time of the last database activity
        /// </summary>
        public void Update()
        {
            UpdateField(ACTIVITY_NAME, DateTime.Now);
        }

        /// <summary>
        /// Sets the time on if deletions are allowed on the table
        /// </summary>
        /// <param name="allowDelete"></param>
        public void SetDeleteFlag(bool allowDelete)
        {
            // Blocking stores the current time and allowing stores NULL; CanDelete treats any
            // non-null value as blocked.
            DateTime? value = DateTime.Now;
            if (allowDelete)
            {
                value = null;
            }
            UpdateField(DONT_DELETE_NAME, value);
        }

        /// <summary>
        /// Returns if the database has been locked to delete records
        /// </summary>
        /// <returns></returns>
        public bool CanDelete()
        {
            // Runs first in its own committed transaction, which also creates the table and row if
            // they are absent, so the read below normally finds them.
            Update();
            try
            {
                DateTime? value = null;
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
                string cmd = string.Format("SELECT TOP 1 {0} FROM {1}", provider.DelimitColumn(DONT_DELETE_NAME), TABLE_NAME);
                value = MelveTor.Tools.DataTools.ToType<DateTime?>(MelveTor.Tools.DataTools.ExecuteScalar(ConnectionInformation, cmd));

                // A NULL or empty result, and any exception caught below, leave the answer true.
                if (value != null)
                    return false;
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Updates a dateTime field on the last row added to be updated
        /// </summary>
        /// <param name="fieldToUpdate">Field to update</param>
        /// <param name="value">DateTime to add. Adds the date only if the previous one is older</param>
        private void UpdateField(string fieldToUpdate, DateTime? value)
        {
            using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
            {
                IDbTransaction transaction = null;
                try
                {
                    connection.Open();
                    transaction = connection.BeginTransaction();
                    SchemaHelper helper = new SchemaHelper(connection, transaction);

                    // If either setup step fails, the transaction is rolled back and the method
                    // returns without telling the caller; exceptions are swallowed the same way in
                    // the catch below.
                    if (!CheckForTable(helper).Success || !CheckForEntry(helper).Success)
                    {
                        transaction.Rollback();
                        return;
                    }

                    // The condition only lets the time move forward: with 10:00 stored, writing
                    // 09:00 matches no row and keeps 10:00, while a NULL column is always filled.
                    string cmd = string.Format("UPDATE {0} SET {1}={2} WHERE {1} < {2} OR {1} is NULL", ActivityLogger.TABLE_NAME, connection.Provider.DelimitColumn(fieldToUpdate), connection.Provider.DelimitValue(value));
                    // A comparison with NULL never matches, so the conditional form would touch
                    // only rows already NULL; the replacement drops the condition.
                    if (value == null)
                    {
                        // Reached only from SetDeleteFlag(true). This clears only the column
                        // named by fieldToUpdate.
                        cmd = string.Format("UPDATE {0} SET {1}=NULL", ActivityLogger.TABLE_NAME, connection.Provider.DelimitColumn(fieldToUpdate));
                    }
                    ErrorCode err = helper.RunSqlCommand(cmd);
                    if (!err.Success)
                    {
                        transaction.Rollback();
                        return;
                    }
                    transaction.Commit();
                }
                catch
                {
                    if (transaction != null)
                        transaction.Rollback();
                }
            }
        }

        private ErrorCode CheckForEntry(SchemaHelper helper)
        {
            // A row is inserted only when the table is empty, so repeated calls add no rows; the
            // new row has only the ACTIVITY_NAME column set.
            int count = DataTools.ToType<int>(DataTools.ExecuteScalar(helper.Connection, helper.Transaction, string.Format("SELECT COUNT(1) FROM {0}", TABLE_NAME)));
            if (count > 0)
                return new ErrorCode();

            SqlInsertCommandString command = new SqlInsertCommandString(ActivityLogger.TABLE_NAME, helper.Connection.DBType);
            command.AddField(ActivityLogger.ACTIVITY_NAME, DateTime.Now);
            return helper.RunSqlCommand(command.ToString());
        }

        private ErrorCode CheckForTable(SchemaHelper helper)
        {
            if (helper.TableExists(TABLE_NAME))
                return new ErrorCode();

            // ACTIVITY_NAME is the column the table is created with and DONT_DELETE_NAME is added
            // after it; a failure in either step is returned and UpdateField rolls back.
            ErrorCode err = helper.CreateTable(TABLE_NAME, ACTIVITY_NAME, "datetime", false);

            if (!err.Success)
                return err;

            err = helper.CreateColumn(TABLE_NAME, DONT_DELETE_NAME, "datetime", true, null);

            if (!err.Success)
                return err;

            return new ErrorCode();
        }
    }
}
