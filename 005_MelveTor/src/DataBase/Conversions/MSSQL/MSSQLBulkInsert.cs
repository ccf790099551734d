/*
 * Builds and runs a SQL Server BULK INSERT for a delimited text file through the Lorrevia provider
 * classes. Callers set the option properties and then call Run, which rebuilds the statement so
 * that options set after construction take effect. Run can first empty the table with TRUNCATE or
 * DELETE and reseed the identity, then loads the file and can reseed the identity again from
 * MAX(id)+1. Each step opens its own connection, and failures are rethrown with the failing
 * command text attached.
 */
using System;
using System.ComponentModel;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace MelveTor.DataBase.Conversions.MSSQL
{
    public class MSSQLBulkInsert
    {
        /// <summary>
        /// When true, the connections used for DELETE and for the load call
        /// DataTools.SetIndexedViewSettings before running.
        /// </summary>
        private bool _IsBaseTableForSqlView;

        [DefaultValue(false)]
        public bool IsBaseTableForSqlView
        {
            get { return _IsBaseTableForSqlView; }
            set
            {
                if (_IsBaseTableForSqlView == value)
                {
                    return;
                }

                _IsBaseTableForSqlView = value;
            }
        }

        /// <summary>
        /// When true, Run removes all rows with DELETE FROM before loading.
        /// </summary>
        private bool _DeleteTableData;
        [DefaultValue(false)]
        public bool DeleteTableData
        {
            get { return _DeleteTableData; }
            set 
            {
                if (_DeleteTableData == value)
                {
                    return;
                }

                _DeleteTableData = value; 
            }
        }

        /// <summary>
        /// When true, Run truncates the table before loading. If DeleteTableData is also true, both
        /// statements run, TRUNCATE first.
        /// </summary>
        private bool _ClearTables;
        [DefaultValue(false)]
        public bool ClearTables
        {
            get { return _ClearTables; }
            set 
            {
                if (_ClearTables == value)
                {
                    return;
                }

                _ClearTables = value; 
            }
        }

        /// <summary>
        /// Only acts when ClearTables or DeleteTableData is set.
        /// </summary>
        private bool _ResetIdentitySeed = true;
        [DefaultValue(true)]
        public bool ResetIdentitySeed
        {
            get { return _ResetIdentitySeed; }
            set
            {
                if (_ResetIdentitySeed == value)
                {
                    return;
                }

                _ResetIdentitySeed = value;
            }
        }

        /// <summary>
        /// Adds KEEPIDENTITY so identity values from the file are kept, and allows the MAX(id)+1
        /// reseed after the load.
        /// </summary>
        private bool _AllowIdentityInsert;
        [DefaultValue(false)]
        public bool AllowIdentityInsert
        {
            get { return _AllowIdentityInsert; }
            set
            {
                if (_AllowIdentityInsert == value)
                {
                    return;
                }

                _AllowIdentityInsert = value;
            }
        }

        /// <summary>
        /// Adds FIRE_TRIGGERS so insert triggers on the table run during the load.
        /// </summary>
        private bool _FireTriggers = true;
        [DefaultValue(true)]
        public bool FireTriggers
        {
            get { return _FireTriggers; }
            set { _FireTriggers = value; }
        }

        /// <summary>
        /// Together with AllowIdentityInsert, reseeds the identity after the load to one past the
        /// largest id.
        /// </summary>
        private bool _SeedIdentityAfterAllowingIdentityInsert = true;
        [DefaultValue(true)]
        public bool SeedIdentityAfterAllowingIdentityInsert
        {
            get { return _SeedIdentityAfterAllowingIdentityInsert; }
            set
            {
                if (_SeedIdentityAfterAllowingIdentityInsert == value)
                {
                    return;
                }

                _SeedIdentityAfterAllowingIdentityInsert = value;
            }
        }

        private string tableName;
        private string bulkInsertString;
        private DatabaseConnectionInformation connectionInformation;

        private string asciiPathAndFile;
        private string delimitChar;
        private string rowTerminateChar;

        public MSSQLBulkInsert(string asciiPathAndFile, DatabaseConnectionInformation connectionInformation, string sqlTableName, string delimitChar, string rowTerminateChar)
        {
            tableName = sqlTableName;
            this.connectionInformation = connectionInformation;

            this.asciiPathAndFile = asciiPathAndFile;
            this.delimitChar = delimitChar;
            this.rowTerminateChar = rowTerminateChar;

            // Built with the default option values. Run rebuilds the statement before using it.
            bulkInsertString = GenerateBulkInsertStatement();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, so a'b becomes
        /// a''b. Null stays null and joins the string as empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// With default options this yields BULK INSERT &lt;delimited table&gt; FROM '&lt;path&gt;'
        /// WITH ( FIRE_TRIGGERS, FIELDTERMINATOR = '|_|', ROWTERMINATOR = '|+~+|' ). The SQL Server
        /// process opens the path, so the server must be able to reach it.
        /// </summary>
        private string GenerateBulkInsertStatement()
        {
            LorreviaProvider mssqlProvider = LorreviaProviderFactory.GetProvider(connectionInformation.DBType);
            string tableNameDelimitedString = tableName;

            // The name is wrapped only when it has neither the start nor the end delimiter; a name
            // carrying either one is used as given.
            if (!tableName.StartsWith(mssqlProvider.TableStartDelimiter)
                && !tableName.EndsWith(mssqlProvider.TableEndDelimiter))
            {
                tableNameDelimitedString = mssqlProvider.DelimitTable(tableName);
            }

            string oldBulkInsertString = "BULK INSERT " + tableNameDelimitedString +
                                         " FROM '" + EscapeSqlLiteral(asciiPathAndFile) + "' WITH ( ";

            if (AllowIdentityInsert)
            {
                oldBulkInsertString += "KEEPIDENTITY, ";
            }

            if (FireTriggers)
            {
                oldBulkInsertString += "FIRE_TRIGGERS, ";
            }

            oldBulkInsertString +=
                "FIELDTERMINATOR = '" + EscapeSqlLiteral(delimitChar) + "', " +
                "ROWTERMINATOR = '" + EscapeSqlLiteral(rowTerminateChar) + "' )";

            return oldBulkInsertString;
        }

        public MSSQLBulkInsert(string asciiPathAndFile, DatabaseConnectionInformation connectionInformation, string sqlTableName)
            : this(asciiPathAndFile, connectionInformation, sqlTableName, "|_|", "|+~+|")
        { }

        public bool Run()
        {
            // Rebuilt here so that AllowIdentityInsert and FireTriggers values set after
            // construction reach the statement.
            bulkInsertString = GenerateBulkInsertStatement();

            LorreviaProvider mssqlProvider = LorreviaProviderFactory.GetProvider(connectionInformation.DBType);
            string tableNameDelimitedString = tableName;

            if (!tableName.StartsWith(mssqlProvider.TableStartDelimiter)
                && !tableName.EndsWith(mssqlProvider.TableEndDelimiter))
            {
                tableNameDelimitedString = mssqlProvider.DelimitTable(tableName);
            }

            if (ClearTables)
            {
                using (LorreviaConnection conn = new LorreviaConnection(connectionInformation.DBType, connectionInformation.ConnectionString))
                {
                    conn.Open();
                    // Errors are wrapped so the message shows the TRUNCATE statement that failed.
                    using (LorreviaCommand comm = new LorreviaCommand(connectionInformation.DBType, "TRUNCATE TABLE " + tableNameDelimitedString, conn))
                    {
                        comm.CommandTimeout = 0;

                        try
                        {
                            comm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(
                                "Error clearing table on Bulk Insert Command:\n" + comm.CommandText +
                                "\n\nException Message:\n" + ExceptionTools.GetExceptionDetailsString(ex, null)
                            );
                        }
                    }
                }
            }

            if (DeleteTableData)
            {
                using (LorreviaConnection conn = new LorreviaConnection(connectionInformation.DBType, connectionInformation.ConnectionString))
                {
                    conn.Open();

                    if (IsBaseTableForSqlView)
                    {
                        DataTools.SetIndexedViewSettings(conn);
                    }

                    // Runs after any TRUNCATE, on its own connection, with a 3000 timeout.
                    using (LorreviaCommand comm = new LorreviaCommand(connectionInformation.DBType, "DELETE FROM " + tableNameDelimitedString, conn))
                    {
                        comm.CommandTimeout = 3000;
                        try
                        {
                            comm.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(
                                "Error clearing table on Bulk Insert Command:\n" + comm.CommandText +
                                "\n\nException Message:\n" + ExceptionTools.GetExceptionDetailsString(ex, null)
                            );
                        }
                    }
                }
            }

            // Reseeding to 1 happens before the insert, so generated ids restart from the seed.
            // This runs only when the table was truncated or its rows deleted.
            if (ResetIdentitySeed && (ClearTables || DeleteTableData))
            {
                // Passes the table name as given, not the delimited form built above.
                mssqlProvider.ReseedIdentityField(connectionInformation, tableName, 1);
            }

            bool bulkInsertSuccess = false;

            using (LorreviaConnection conn = new LorreviaConnection(connectionInformation.DBType, connectionInformation.ConnectionString))
            {
                conn.Open();

                if (IsBaseTableForSqlView)
                {
                    DataTools.SetIndexedViewSettings(conn);
                }

                using (LorreviaCommand comm = new LorreviaCommand(connectionInformation.DBType, bulkInsertString, conn))
                {
                    try
                    {
                        // The load uses a 300 timeout, separate from the DELETE's 3000.
                        comm.CommandTimeout = 300;

                        comm.CommandText = bulkInsertString;
                        comm.ExecuteNonQuery();

                        if (AllowIdentityInsert && SeedIdentityAfterAllowingIdentityInsert)
                        {
                            // Expects a column named id. On an empty table MAX returns NULL, so
                            // seedId has no value and no reseed happens.
                            comm.CommandText = "SELECT MAX(id)+1 FROM " + tableNameDelimitedString;
                            long? seedId = DataTools.ToType<long?>(comm.ExecuteScalar());
                            // For example, a largest id of 41 gives seedId 42, and the identity is
                            // reseeded to 42.
                            if (seedId.HasValue && seedId.Value >= 0)
                            {
                                mssqlProvider.ReseedIdentityField(connectionInformation, tableName, seedId.Value);
                            }
                        }

                        bulkInsertSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        bulkInsertSuccess = false;
                        throw new Exception(
                            "Error on Bulk Insert Command:\n" + comm.CommandText +
                            "\n\nException Message:\n" + ExceptionTools.GetExceptionDetailsString(ex, null));
                    }
                }
            }
            // Run returns true or throws; the wrapped exception names whichever command failed,
            // the insert or the MAX query.
            return bulkInsertSuccess;
        }
    }
}
