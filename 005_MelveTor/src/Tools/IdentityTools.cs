using System;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.Tools
{
    public static class IdentityTools
    {
        #region Public members

        ///<summary>
        /// Formats an identity value with a given identity format.
        ///</summary>
        public static string FormatIdentity(string format, long seed)
        {
            // A null or empty format skips all placeholder handling and returns the bare number,
            // with no padding and no truncation.
            if (format.IsNullOrEmpty())
                return seed.ToString();

            // Now, we need to handle the number of # in the string,
            // and if the identity is too big, we'll truncate it.
            var result = string.Empty;
            var currentIdValue = seed.ToString();
            // The year comes from the local clock at call time, so a number formatted just after
            // midnight on New Year's Eve takes the new year.
            var yearChar = DateTime.Today.Year;
            // YYYY has to be replaced before YY. Otherwise the YY pass would consume both halves
            // of a four-letter token.
            if ( format.Contains("YYYY") )
                format = format.Replace("YYYY", (yearChar).ToString("0000"));
            
            // This only runs on YY left over after the YYYY pass, since a full YYYY has already
            // become digits.
            if ( format.Contains("YY") )
                format = format.Replace("YY", (yearChar % 1000).ToString("00"));
            
            var formatChars = format.ToCharArray();
            // Every '#' in the format is one digit slot for the running number.
            var numChars = StringTools.Count(format, '#');
            // Numbers too long for the slots keep their rightmost digits. For example, seed 123456
            // in "R-####" becomes "R-3456".
            if ( currentIdValue.Length > numChars )
            {
                currentIdValue = currentIdValue.Substring(currentIdValue.Length - numChars);
            }
            else
            {
                // Short numbers are zero padded on the left. For example, seed 42 in "R-####"
                // gives "R-0042".
                currentIdValue = currentIdValue.PadLeft(numChars, '0');
            }
            // This walk consumes one digit of the prepared value for each '#', left to right. All
            // other characters are copied as they are.
            foreach (var curChar in formatChars)
            {
                if (curChar.Equals('#'))
                {
                    result += currentIdValue.Substring(0, 1);
                    // After the pad or truncate step the value has exactly as many digits as there
                    // are '#' slots, so this Substring never runs past the end.
                    currentIdValue = currentIdValue.Substring(1);
                }
                else
                {
                    result += curChar.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieves the next identity for the given table on the current database schema.
        /// </summary>
        public static long GetIdentity(string key, LorreviaConnection connection)
        {
            // The counters for all string keys share one Identities table, one row per key, with
            // the key in tableName and the counter in seed.
            var provider = connection.Provider;
            string query = string.Format("SELECT {0} FROM {1} WHERE {2} = {3}",
                                         provider.DelimitColumn("seed"),
                                         provider.DelimitColumn("Identities"),
                                         provider.DelimitColumn("tableName"),
                                         provider.DelimitValue(key));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection))
            {
                // The result is never below 1. A stored zero or negative seed reads as 1.
                return Math.Max(1, cmd.ExecuteScalar().ToType<long>());
            }
        }

        /// <summary>
        /// Retrieves the next identity for the given table on the current database schema.
        /// </summary>
        public static long GetIdentity(string key, LorreviaConnection connection,System.Data.IDbTransaction transaction)
        {
            // This is the same lookup as the overload above, but it runs inside the caller's
            // transaction, so it sees that transaction's uncommitted increments.
            var provider = connection.Provider;
            string query = string.Format("SELECT {0} FROM {1} WHERE {2} = {3}",
                                         provider.DelimitColumn("seed"),
                                         provider.DelimitColumn("Identities"),
                                         provider.DelimitColumn("tableName"),
                                         provider.DelimitValue(key));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection,transaction))
            {
                // As above, the returned value is never below 1.
                return Math.Max(1, cmd.ExecuteScalar().ToType<long>());
            }
        }

        /// <summary>
        /// Retrieves the next identity for the given table on the passed in database connection information.
        /// </summary>
        public static long GetIdentity(string key, DatabaseConnectionInformation connectionInformation)
        {
            using (var conn = new LorreviaConnection(connectionInformation))
            {
                conn.Open();
                return GetIdentity(key, conn);
            }
        }

        /// <summary>
        /// Retrieves the next identity for the given table on the current database schema.
        /// </summary>
        public static long GetIdentity(TableInformation tableInfo, LorreviaConnection connection)
        {
            // Here the table, key column, key value and counter column all come from tableInfo,
            // not from the shared Identities table.
            var provider = connection.Provider;
            string query = string.Format("SELECT {0} FROM {1} WHERE {2} = {3}",
                                         provider.DelimitColumn(tableInfo.SeedField),
                                         provider.DelimitColumn(tableInfo.TableName),
                                         provider.DelimitColumn(tableInfo.KeyField),
                                         provider.DelimitValue(tableInfo.KeyValue));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection))
            {
                // As above, the returned value is never below 1.
                return Math.Max(1, cmd.ExecuteScalar().ToType<long>());
            }
        }

        /// <summary>
        /// Retrieves the next identity for the given table on the current database schema.
        /// </summary>
        public static long GetIdentity(TableInformation tableInfo, LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            var provider = connection.Provider;
            string query = string.Format("SELECT {0} FROM {1} WHERE {2} = {3}",
                                         provider.DelimitColumn(tableInfo.SeedField),
                                         provider.DelimitColumn(tableInfo.TableName),
                                         provider.DelimitColumn(tableInfo.KeyField),
                                         provider.DelimitValue(tableInfo.KeyValue));

            // This runs inside the caller's transaction, so it reads values written earlier in
            // that same transaction.
            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection, transaction))
            {
                return Math.Max(1, cmd.ExecuteScalar().ToType<long>());
            }
        }

        /// <summary>
        /// Retrieves the next identity for the given table on the passed in table information connection information.
        /// </summary>
        public static long GetIdentity(TableInformation tableInfo)
        {
            // The connection is opened and disposed just for this one read. No transaction is
            // used.
            using (var conn = new LorreviaConnection(tableInfo.ConnectionInformation))
            {
                conn.Open();
                return GetIdentity(tableInfo, conn);
            }
        }

        /// <summary>
        /// Sets and commits the next identity value in the identities table for the specified table.
        /// </summary>
        public static void IncrementIdentity(string key, LorreviaConnection connection, System.Data.IDbTransaction transaction, bool finalizeTransaction)
        {
            // I will attempt to insert identity in case it is not already there.
            if (InsertIdentity(key, connection, transaction))
            {
                // Commit the transaction if required
                if (finalizeTransaction)
                    transaction.Commit();
                return;
            }

            // This point is reached only when the insert failed, which is taken to mean the row
            // already exists. The counter is then bumped in place.
            var provider = connection.Provider;
            string query = string.Format("UPDATE {0} SET {1} = {1} + 1 WHERE {2} = {3}",
                                         provider.DelimitColumn("Identities"),
                                         provider.DelimitColumn("seed"),
                                         provider.DelimitColumn("tableName"),
                                         provider.DelimitValue(key));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection, transaction))
            {
                // Commit and rollback belong to this method only when finalizeTransaction is true.
                // Otherwise the caller owns the transaction and must finish it.
                try
                {
                    cmd.ExecuteNonQuery();

                    // Commit the transaction if required
                    if (finalizeTransaction)
                        transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback the transaction if required
                    if (finalizeTransaction)
                        transaction.Rollback();

                    string msg = string.Format("Failed incrementing identity seed for table {0}.", key);
                    // The original database error is kept as the inner exception.
                    throw new ApplicationException(msg, ex);
                }
            }
        }

        /// <summary>
        /// Sets and commits the next identity value in the identities table for the specified table.
        /// The identity must already exist in the identities table.
        /// </summary>
        public static void IncrementIdentity(TableInformation tableInfo, LorreviaConnection connection, System.Data.IDbTransaction transaction, bool finalizeTransaction)
        {
            // This overload never inserts. If no row matches the key value, the UPDATE changes
            // nothing and no error is raised.
            var provider = connection.Provider;
            string query = string.Format("UPDATE {0} SET {1} = {1} + 1 WHERE {2} = {3}",
                                         provider.DelimitColumn(tableInfo.TableName),
                                         provider.DelimitColumn(tableInfo.SeedField),
                                         provider.DelimitColumn(tableInfo.KeyField),
                                         provider.DelimitValue(tableInfo.KeyValue));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection, transaction))
            {
                // The transaction rules are the same as in the string-key overload: this method
                // finishes the transaction only when finalizeTransaction is true.
                try
                {
                    cmd.ExecuteNonQuery();

                    // Commit the transaction if required
                    if (finalizeTransaction)
                        transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback the transaction if required
                    if (finalizeTransaction)
                        transaction.Rollback();

                    string msg = string.Format("Failed incrementing identity seed for table {0}.", tableInfo.TableName);
                    throw new ApplicationException(msg, ex);
                }
            }
        }

        /// <summary>
        /// Sets and commits the next identity value in the identities table for the specified table.
        /// </summary>
        public static void SetIdentity(string key, long seed, LorreviaConnection connection, System.Data.IDbTransaction transaction, bool finalizeTransaction)
        {
            // I will attempt to insert identity in case it is not already there.
            InsertIdentity(key, connection, transaction);

            // The insert attempt above guarantees a row exists, so this UPDATE always has a row to
            // overwrite with the given seed.
            var provider = connection.Provider;
            string query = string.Format("UPDATE {0} SET {1} = {2} WHERE {3} = {4}",
                                         provider.DelimitColumn("Identities"),
                                         provider.DelimitColumn("seed"),
                                         provider.DelimitValue(seed),
                                         provider.DelimitColumn("tableName"),
                                         provider.DelimitValue(key));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection, transaction))
            {
                // This method commits or rolls back only when finalizeTransaction is true.
                try
                {
                    cmd.ExecuteNonQuery();

                    // Commit the transaction if required
                    if (finalizeTransaction)
                        transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback the transaction if required
                    if (finalizeTransaction)
                        transaction.Rollback();

                    string msg = string.Format("Failed saving identity seed {0} for table {1}.", seed, key);
                    throw new ApplicationException(msg, ex);
                }
            }
        }

        /// <summary>
        /// Sets and commits the next identity value in the identities table for the specified table.
        /// </summary>
        public static void SetIdentity(string key, long seed, DatabaseConnectionInformation connectionInformation)
        {
            // The transaction opened here is always finalized by the call below, which passes
            // true.
            using (var conn = new LorreviaConnection(connectionInformation))
            {
                conn.Open();
                var trans = conn.BeginTransaction();
                SetIdentity(key, seed, conn, trans, true);
            }
        }

        /// <summary>
        /// Sets and commits the next identity value in the identities table for the specified table.
        /// The identity must already exist in the identities table.
        /// </summary>
        public static void SetIdentity(TableInformation tableInfo, long seed, LorreviaConnection connection, System.Data.IDbTransaction transaction, bool finalizeTransaction)
        {
            // There is no insert attempt here, so a missing row is left missing and the seed is
            // not stored.
            var provider = connection.Provider;
            string query = string.Format("UPDATE {0} SET {1} = {2} WHERE {3} = {4}",
                                         provider.DelimitColumn(tableInfo.TableName),
                                         provider.DelimitColumn(tableInfo.SeedField),
                                         provider.DelimitValue(seed),
                                         provider.DelimitColumn(tableInfo.KeyField),
                                         provider.DelimitValue(tableInfo.KeyValue));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection, transaction))
            {
                try
                {
                    cmd.ExecuteNonQuery();

                    // Commit the transaction if required
                    if (finalizeTransaction)
                        transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback the transaction if required
                    if (finalizeTransaction)
                        transaction.Rollback();

                    string msg = string.Format("Failed saving identity seed {0} for table {1}.", seed, tableInfo.TableName);
                    throw new ApplicationException(msg, ex);
                }
            }
        }

        /// <summary>
        /// Sets and commits the next identity value in the identities table for the specified table.
        /// The identity must already exist in the identities table.
        /// </summary>
        public static void SetIdentity(TableInformation tableInfo, long seed)
        {
            // The transaction opened here is finalized by the call below, which passes true.
            using (var conn = new LorreviaConnection(tableInfo.ConnectionInformation))
            {
                conn.Open();
                var trans = conn.BeginTransaction();
                SetIdentity(tableInfo, seed, conn, trans, true);
            }
        }

        #endregion Public members

        #region Private members

        /// <summary>
        /// Inserts the specified identity in the Identities table.
        /// The commit/rollback functionality is not supported because it would fail if it fails
        /// because the identity already exists.
        /// </summary>
        private static bool InsertIdentity(string tableName, LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            // A new row starts at seed 2. Before the row existed, GetIdentity already returned 1
            // (the lowest value it allows), so 2 is the next number.
            var provider = connection.Provider;
            string query = string.Format("INSERT INTO {0} ({1}, {2}) VALUES({3}, {4})",
                                         provider.DelimitColumn("Identities"),
                                         provider.DelimitColumn("tableName"),
                                         provider.DelimitColumn("seed"),
                                         provider.DelimitValue(tableName),
                                         provider.DelimitValue(2));

            using (var cmd = new LorreviaCommand(connection.Provider.DatabaseType, query, connection, transaction))
            {
                try
                {
                    // Any failure, including a duplicate key, is swallowed and reported as false.
                    // Callers treat false as "row already exists".
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
