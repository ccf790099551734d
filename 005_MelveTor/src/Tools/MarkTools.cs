/*
 * Stores up to fifteen on/off marks as bits of one integer column. BitShiftMarkID clamps a mark ID
 * to 0–14 and turns it into a single-bit mask. Every in-memory test, set and clear helper and
 * every SQL fragment builder uses that mask, so C# and SQL agree on which bit a mark ID means. The
 * SQL builders produce a WHERE test, a SET assignment that treats NULL as 0 through COALESCE, or a
 * clearing assignment, and delimit names and values through a LorreviaProvider when one applies.
 * AlternateMarkTools keeps marks in a separate MarkedRecords table instead, with one row per
 * table, record key and user, and its wrappers open a connection and transaction around the core
 * operations.
 */
using System;
using System.Data;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools
{
    /// <summary>
    /// This class contains the logic for manipulating the integer mark field (used on many tables to mark certain records)
    /// </summary>
    public static class MarkTools
    {
        #region GetBitValue Method

        /// <summary>
        /// Gets the decimal bit value for a MarkID (0-14)
        /// </summary>
        /// <param name="markID"></param>
        /// <returns></returns>
        public static int BitShiftMarkID(int markID)
        {
            // Out-of-range IDs are clamped, not rejected: -3 becomes 0 (mask 1) and 20 becomes 14
            // (mask 16384), so a bad ID quietly shares the lowest or highest mark bit.
            if (markID < 0)
            {
                markID = 0;
            }
            if (markID > 14)
            {
                markID = 14;
            }
            // Mark ID n maps to bit n; for example, markID 3 gives 1 << 3 = 8.
            return 1 << markID;
        }

        #endregion

        #region IsMarked Method

        /// <summary>
        /// Determines if the value to check is "marked" based on the given Mark ID
        /// </summary>
        /// <param name="valueToCheck"></param>
        /// <param name="markID"></param>
        /// <returns></returns>
        public static bool IsFieldMarked(int valueToCheck, int markID)
        {
            // The mask has a single bit, so this tests just that bit: value 10 (binary 1010) is
            // marked for markID 1 (mask 2) but not for markID 2 (mask 4).
            var bitShiftValue = BitShiftMarkID(markID);
            return ((valueToCheck & bitShiftValue) == bitShiftValue);
        }

        #endregion

        #region UnMarkField Method

        /// <summary>
        /// "Unmarks" the integer field by removing the bit for the the mark id
        /// </summary>
        /// <param name="valueToModify"></param>
        /// <param name="markID"></param>
        /// <returns></returns>
        public static int RemoveMark(int valueToModify, int markID)
        {
            // Clearing leaves every other mark as it is: 10 with markID 1 gives 10 & ~2 = 8, and
            // clearing a bit that is not set returns the value unchanged.
            var bitShiftValue = BitShiftMarkID(markID);
            // remove all bits that are not off for the nth value
            return valueToModify & ~bitShiftValue;
        }

        #endregion

        #region MarkField Method

        /// <summary>
        /// "Marks" the integer field by adding the bit for the the mark id
        /// </summary>
        /// <param name="valueToModify"></param>
        /// <param name="markID"></param>
        /// <returns></returns>
        public static int SetMark(int valueToModify, int markID)
        {
            // Setting is idempotent: 8 with markID 1 gives 10, and 10 with markID 1 stays 10.
            var bitShiftValue = BitShiftMarkID(markID);
            // set the nth value to existing value
            return valueToModify | bitShiftValue;
        }

        #endregion

        #region IsMarkString Methods

        /// <summary>
        /// Gets the "where" string for a marked filter
        /// ex: fieldName &amp; 1 = 1
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="markID"></param>
        /// <returns></returns>
        public static string GetIsMarkedString(string fieldName, int markID)
        {
            // Nothing is delimited, so fieldName goes in verbatim: ("Flags", 2) gives "Flags & 4 =
            // 4".
            var bitShiftValue = BitShiftMarkID(markID);
            return (fieldName + " & " + bitShiftValue + " = " + bitShiftValue);
        }

        /// <summary>
        /// Builds the same test as the unquoted overload. With a provider, the column and both mask
        /// literals go through DelimitColumn and DelimitValue; a null provider falls back to the
        /// raw text.
        /// </summary>
        public static string GetIsMarkedString(LorreviaProvider provider, string fieldName, int markID)
        {
            var bitShiftValue = BitShiftMarkID(markID);
            if (provider != null)
                return (provider.DelimitColumn(fieldName) + " & " + provider.DelimitValue(bitShiftValue) + " = " +
                        provider.DelimitValue(bitShiftValue));
            return (fieldName + " & " + bitShiftValue + " = " + bitShiftValue);
        }

        /// <summary>
        /// The explicit null provider reaches the four-argument overload, which swaps it for the
        /// factory's Microsoft_SQL provider, so this output is delimited by that provider and not
        /// left raw.
        /// </summary>
        public static string GetIsMarkedString(string tableName, string fieldName, int markID)
        {
            // specifically referring to the pre-existing Provider=null method to prevent recursion in the next method (was causing a stack overflow)
            return GetIsMarkedString(null /*provider*/, tableName, fieldName, markID);
        }

        /// <summary>
        /// Unlike the other builders, a null provider here does not mean raw output; it is replaced
        /// by the provider the factory returns for DatabaseType.Microsoft_SQL.
        /// </summary>
        public static string GetIsMarkedString(LorreviaProvider provider, string tableName, string fieldName, int markID)
        {
            var bitShiftValue = BitShiftMarkID(markID);
            if (provider == null)
                provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
            var fieldNameToUse = string.Empty;
            // A fieldName containing a dot is taken as already qualified and used verbatim, with
            // no delimiting. Otherwise the column is delimited alone when tableName is null or
            // empty, or qualified with the table.
            if (fieldName.IndexOf('.') > -1)
                fieldNameToUse = fieldName;
            else 
                fieldNameToUse = (tableName.IsNullOrEmpty())? provider.DelimitColumn(fieldName) : provider.DelimitColumn(tableName, fieldName);
            // Both sides of the equality use the delimited mask value, which mirrors the bitwise
            // test in IsFieldMarked.
            return (fieldNameToUse + " & " + provider.DelimitValue(bitShiftValue) + " = " + provider.DelimitValue(bitShiftValue));
        }

        #endregion

        #region SetMarkString Methods

        /// <summary>
        /// Gets the SQL to mark the field
        /// ex: fieldName = COALESCE( fieldName, 0 ) | 1
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="markID"></param>
        /// <returns></returns>
        public static string GetSetMarkedString(string fieldName, int markID)
        {
            // These convenience overloads all funnel into the four-argument version; with a
            // provider, the empty tableName they pass is handed on to DelimitColumn(tableName,
            // fieldName).
            return GetSetMarkedString(null, string.Empty, fieldName, markID);
        }

        public static string GetSetMarkedString(LorreviaProvider provider, string fieldName, int markID)
        {
            return GetSetMarkedString(provider, string.Empty, fieldName, markID);
        }

        public static string GetSetMarkedString(string tableName, string fieldName, int markID)
        {
            return GetSetMarkedString(null /*provider*/, tableName, fieldName, markID);
        }

        public static string GetSetMarkedString(LorreviaProvider provider, string tableName, string fieldName, int markID)
        {
            // COALESCE makes a NULL column count as 0, so marking a NULL field stores just the
            // mask: markID 2 on NULL gives 4, not NULL.
            var bitShiftValue = BitShiftMarkID(markID);
            var markedString = string.Empty;
            // With a provider, both the target and the COALESCE argument are the table-qualified
            // delimited column. Without one, the raw fieldName fills both places through the
            // repeated {0} placeholder, e.g. "Flags = COALESCE( Flags, 0 ) | 4".
            if (provider != null)
                markedString =
                    String.Format("{0} = COALESCE( {1}, 0 ) | {2}", provider.DelimitColumn(tableName, fieldName),
                        provider.DelimitColumn(tableName, fieldName), provider.DelimitValue(bitShiftValue));
            else
                markedString = String.Format("{0} = COALESCE( {0}, 0 ) | {1}", fieldName, bitShiftValue);
            return markedString;
        }

        #endregion

        #region RemoveMarkString

        public static string GetRemoveMarkedString(string fieldName, int markID)
        {
            return GetRemoveMarkedString(null, string.Empty, fieldName, markID);
        }

        public static string GetRemoveMarkedString(LorreviaProvider provider, string fieldName, int markID)
        {
            return GetRemoveMarkedString(provider, string.Empty, fieldName, markID);
        }

        public static string GetRemoveMarkedString(string tableName, string fieldName, int markID)
        {
            return GetRemoveMarkedString(null /*provider*/, tableName, fieldName, markID);
        }

        public static string GetRemoveMarkedString(LorreviaProvider provider, string tableName, string fieldName, int markID)
        {
            // Produces "col = col & ~mask", e.g. "Flags = Flags & ~2" for markID 1 without a
            // provider. There is no COALESCE here, so in SQL a NULL column stays NULL.
            var bitShiftValue = BitShiftMarkID(markID);
            var markedString = string.Empty;
            if (provider != null)
                markedString = provider.DelimitColumn(tableName, fieldName) + " = " +
                               provider.DelimitColumn(tableName, fieldName) + " & ~" + provider.DelimitValue(bitShiftValue);
            else
                markedString = fieldName + " = " + fieldName + " & ~" + bitShiftValue;
            return markedString;
        }

        #endregion
    }

    /// <summary>
    /// Keeps marks as rows of the MarkedRecords table keyed by table name, record key and user ID,
    /// so each user has separate marks instead of shared bits in a column.
    /// </summary>
    public static class AlternateMarkTools
    {
        /// <summary>
        /// Owns its connection and transaction: it commits when the mark step succeeds and rolls
        /// back before rethrowing on any exception. The using block disposes the connection either
        /// way.
        /// </summary>
        public static void MarkRecord(DatabaseConnectionInformation connectionInfo, string tableName, object recordKey,
            long userId)
        {
            using (var connection = new LorreviaConnection(connectionInfo))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    MarkRecord(connection, transaction, tableName, recordKey, userId);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Runs the mark step with a null transaction.
        /// </summary>
        public static void MarkRecord(LorreviaConnection connection, string tableName, object recordKey, long userId)
        {
            MarkRecord(connection, null, tableName, recordKey, userId);
        }

        public static void MarkRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName,
            object recordKey, long userId)
        {
            var whereClause = DataTools.CreateWhereClause(connection.Provider,
                new[] {"tableName", "recordKey", "userId"}, new[] {tableName, recordKey, userId});
            // Checks for an existing row first, so marking twice does nothing; the table's primary
            // key on these same three columns would otherwise reject the second insert.
            if (DataTools.GetRecordCount(connection, transaction, "MarkedRecords", whereClause) > 0) return; // already marked
            // The INSERT is built for the connection's database type, with each value added as a
            // field and not concatenated into SQL by hand.
            var insertCommand = new SqlInsertCommandString("MarkedRecords", connection.DBType);
            insertCommand.AddField("tableName", tableName);
            insertCommand.AddField("recordKey", recordKey);
            insertCommand.AddField("userId", userId);
            DataTools.ExecuteNonQuery(connection, transaction, insertCommand.ToString());
        }

        /// <summary>
        /// Same pattern as the connection-owning MarkRecord: open, run in a transaction, commit, or
        /// roll back and rethrow.
        /// </summary>
        public static void UnMarkRecord(DatabaseConnectionInformation connectionInfo, string tableName, object recordKey,
            long userId)
        {
            using (var connection = new LorreviaConnection(connectionInfo))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    UnMarkRecord(connection, transaction, tableName, recordKey, userId);
                    transaction.Commit();
                }
                catch(Exception ex)
                {
                    transaction.Rollback();
                    throw ex;
                }
            }
        }

        public static void UnMarkRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName,
            object recordKey, long userId)
        {
            var whereClause = DataTools.CreateWhereClause(connection.Provider,
                new[] {"tableName", "recordKey", "userId"}, new[] {tableName, recordKey, userId});
            // Uses the same three-column where clause as MarkRecord, so it targets exactly the row
            // MarkRecord inserts.
            var sql = String.Format("DELETE FROM MarkedRecords WHERE {0}", whereClause);
            DataTools.DeleteRecord(connection, transaction, sql);
        }

        public static string GetMarkedRecordCountString(LorreviaProvider provider, string tableName, string keyColumnName,
            long userId)
        {
            // Returns a correlated scalar subquery to embed in a larger SELECT. recordKey is
            // compared with the outer table's key column, so for tableName "Orders" and key "Id"
            // each outer row counts its MarkedRecords rows for this user. Given the primary key,
            // that count is 1 or 0.
            var whereClause = String.Format("{0} AND {1}={2} AND {3}",
                provider.DelimitEqual("tableName", tableName),
                provider.DelimitColumn("recordKey"),
                provider.DelimitColumn(tableName, keyColumnName),
                provider.DelimitEqual("userId", userId));
            return String.Format("(SELECT COUNT(1) FROM MarkedRecords WHERE {0})", whereClause);
        }

        public static ErrorCode CreateMarkedRecordsTable(SchemaHelper schemaHelper)
        {

            const string tableName = "MarkedRecords";
            // Returns a default ErrorCode when the table already exists, so setup can run
            // repeatedly. The CREATE statement uses SQL Server syntax, varchar(50) text columns
            // and a composite primary key on tableName, recordKey and userId.
            if (schemaHelper.TableExists(tableName))
                return new ErrorCode();
                   
            return schemaHelper.RunSqlCommand(
                "CREATE TABLE [dbo].[MarkedRecords](\r\n\t[tableName] [varchar](50) NOT NULL,\r\n\t[recordKey] [varchar](50) NOT NULL,\r\n\t[userId] [bigint] NOT NULL,\r\n CONSTRAINT [PK_MarkedRecords] PRIMARY KEY CLUSTERED \r\n(\r\n\t[tableName] ASC,\r\n\t[recordKey] ASC,\r\n\t[userId] ASC\r\n)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]\r\n) ON [PRIMARY]");

        }
    }
}
