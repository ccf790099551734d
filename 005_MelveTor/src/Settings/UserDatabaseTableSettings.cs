/*
 * Stores, per user, the current record key and the chosen sort index of each table in the
 * UserDBTableSettings table, and restores them into TableInformation objects. The load methods
 * select the user's rows, optionally narrowed by extra column filters or by one table name. For
 * each row they set the table's key, read from the currentRecordGuid column when that column
 * exists and holds a value, otherwise from currentRecord converted to the table's key type. They
 * set the sort field only for a known, selectable index, then refresh each table's sort value. The
 * save method deletes all of the user's rows for the same filters and inserts one row per
 * qualifying table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using MelveTor.Data;
using System.Data;

namespace MelveTor.Settings
{
    public class UserDatabaseTableSettings
    {
        #region Private Properties
        /// <summary>
        /// Name of the optional column holding Guid keys; the load methods check the query schema
        /// for it, and the save method writes Guid keys to it.
        /// </summary>
        string usingGuidColumnName = "currentRecordGuid";
        #endregion

        #region Constructor
        public UserDatabaseTableSettings()
        {

        }
        #endregion

        /// <summary>
        /// Loads any key fields and sort fields that were set for the table and put the key values 
        /// in the table information
        /// </summary>
        /// <param name="connectionInformation"></param>
        public void LoadKeysAndSortProperties(DatabaseConnectionInformation connectionInformation, int userId, Dictionary<string, TableInformation> tableInformation)
        {
            // Calls the filtered overload with no extra filters, so only userId restricts the
            // query.
            LoadKeysAndSortProperties(connectionInformation, userId, tableInformation, new Dictionary<string, object>());
        }

        /// <summary>
        /// Loads any key fields and sort fields that were set for the table and put the key values 
        /// in the table information
        /// </summary>
        /// <param name="connectionInformation"></param>
        public void LoadKeysAndSortProperties(DatabaseConnectionInformation connectionInformation, int userId, Dictionary<string, TableInformation> tableInformation, Dictionary<string, object> additionalFilterDictionary)
        {
            var provider = LorreviaProviderFactory.GetProvider(connectionInformation.DBType);

            using (var conn = new LorreviaConnection(connectionInformation))
            {
                conn.Open();

                using (var cmd = new LorreviaCommand(connectionInformation.DBType))
                {
                    cmd.Connection = conn;
                    // userId is written into the text as a number, while each extra filter value
                    // goes through the provider's DelimitValue.
                    var strWhere = provider.DelimitColumn("userId") + "=" +
                                    userId.ToString();
                    foreach (var filterKey in additionalFilterDictionary.Keys)
                    {
                        strWhere = strWhere + " AND " + provider.DelimitColumn(filterKey)
                            + " = " + provider.DelimitValue(additionalFilterDictionary[filterKey]);
                    }

                    // Selects every column from UserDBTableSettings with the built where clause.
                    var commandString = new SqlSelectCommandString("UserDBTableSettings", connectionInformation.DBType, strWhere);
                    cmd.CommandText = commandString.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        DataTable schemaTable = null;
                        var usingGuidFieldAdded = false;

                        while (reader.Read())
                        {
                            // The schema is read once, on the first row; with no rows it is never
                            // read and no keys or sort fields change.
                            if (schemaTable == null)
                            {
                                schemaTable = reader.GetSchemaTable();
                                // DataTable.Select filters the schema rows by column name, and the
                                // Guid column is used only when exactly one schema row matches.
                                var rows = schemaTable.Select("columnName = '" + usingGuidColumnName + "'");
                                if (rows.Length == 1)
                                {
                                    usingGuidFieldAdded = true;
                                }
                            }

                            var tempTableName = reader["tableName"].ToString();
                            // Rows for tables missing from the dictionary are ignored.
                            if (tableInformation.ContainsKey(tempTableName))
                            {
                                var ti = tableInformation[tempTableName];

                                // A non-empty Guid value takes priority; for example, a row with
                                // both currentRecordGuid and currentRecord filled sets a Guid key
                                // and currentRecord is not read.
                                if (usingGuidFieldAdded && reader[usingGuidColumnName] != DBNull.Value && reader[usingGuidColumnName].ToString().Length > 0)
                                {
                                    ti.SetKeyFromDatabase(DataTools.ToType<Guid?>(reader[usingGuidColumnName]));
                                }
                                else if (reader["currentRecord"] != DBNull.Value && reader["currentRecord"].ToString().Length > 0)
                                {
                                    // The stored text is converted to the table's own KeyType, so
                                    // for example an integer-keyed table receives an integer key.
                                    ti.SetKeyFromDatabase(DataTools.ToType(reader["currentRecord"], ti.KeyType));
                                }

                                var indexValue = reader["currentIndexName"].ToString();
                                // An index name not in IndexColumns, or one with AllowIndexSelect
                                // not true, leaves the sort field unchanged.
                                if (ti.IndexColumns.ContainsKey(indexValue)
                                    && ti.IndexColumns[indexValue].AllowIndexSelect == true)
                                {
                                    ti.SetSortFieldFromDatabase(indexValue);
                                }
                            }
                        }

                        reader.Close();
                    }
                }
            }

            // Runs for every table in the dictionary, including those with no stored row.
            foreach (var item in tableInformation.Values)
            {
                item.UpdateSortValue();
            }
        }

        /// <summary>
        /// Loads any key fields and sort fields that were set for the table and put the key values 
        /// in the table information
        /// </summary>
        /// <param name="connectionInformation"></param>
        public void LoadKeysAndSortPropertiesSingleTable(DatabaseConnectionInformation connectionInformation, int userId, TableInformation tableInformation)
        {
            // Same per-row handling as the dictionary overload, narrowed in SQL to one user and
            // one table.
            var provider = LorreviaProviderFactory.GetProvider(connectionInformation.DBType);

            using (var conn = new LorreviaConnection(connectionInformation))
            {
                conn.Open();

                using (LorreviaCommand cmd = new LorreviaCommand(connectionInformation.DBType))
                {
                    cmd.Connection = conn;

                    // DelimitEqual builds both equality tests, so the table name is delimited by
                    // the provider rather than concatenated.
                    string whereClause = string.Format("{0} AND {1}",
                        provider.DelimitEqual("userId", userId),
                        provider.DelimitEqual("tableName", tableInformation.TableName));

                    var commandString = new SqlSelectCommandString("UserDBTableSettings", connectionInformation.DBType, whereClause);
                    cmd.CommandText = commandString.ToString();

                    using (var reader = cmd.ExecuteReader())
                    {
                        DataTable schemaTable = null;
                        var usingGuidFieldAdded = false;

                        while (reader.Read())
                        {
                            if (schemaTable == null)
                            {
                                schemaTable = reader.GetSchemaTable();
                                var rows = schemaTable.Select("columnName = '" + usingGuidColumnName + "'");
                                if (rows.Length == 1)
                                {
                                    usingGuidFieldAdded = true;
                                }
                            }

                            var tempTableName = reader["tableName"].ToString();
                            // String.Equals here is an ordinal, case-sensitive comparison on top
                            // of the SQL filter.
                            if (tableInformation.TableName.Equals(tempTableName))
                            {

                                if (usingGuidFieldAdded && reader[usingGuidColumnName] != DBNull.Value && reader[usingGuidColumnName].ToString().Length > 0)
                                {
                                    tableInformation.SetKeyFromDatabase(DataTools.ToType<Guid?>(reader[usingGuidColumnName]));
                                }
                                else if (reader["currentRecord"] != DBNull.Value && reader["currentRecord"].ToString().Length > 0)
                                {
                                    tableInformation.SetKeyFromDatabase(DataTools.ToType(reader["currentRecord"], tableInformation.KeyType));
                                }

                                var indexValue = reader["currentIndexName"].ToString();
                                if (tableInformation.IndexColumns.ContainsKey(indexValue)
                                    && tableInformation.IndexColumns[indexValue].AllowIndexSelect == true)
                                {
                                    tableInformation.SetSortFieldFromDatabase(indexValue);
                                }
                            }
                        }

                        reader.Close();
                    }
                }
            }

            // Runs even when no row was found.
            tableInformation.UpdateSortValue();
        }

        /// <summary>
        /// Saves any key fields and sort fields that are currently set in the table information
        /// </summary>
        /// <param name="connectionInformation"></param>
        public void SaveKeysAndSortProperties(DatabaseConnectionInformation connectionInformation, int userId, Dictionary<string, TableInformation> tableInformation)
        {
            // Calls the filtered overload with no extra filters, so the delete removes every row
            // for the user.
            SaveKeysAndSortProperties(connectionInformation, userId, tableInformation, new Dictionary<string, object>());
        }

        /// <summary>
        /// Saves any key fields and sort fields that are currently set in the table information
        /// </summary>
        /// <param name="connectionInformation"></param>
        public void SaveKeysAndSortProperties(DatabaseConnectionInformation connectionInformation, int userId, Dictionary<string, TableInformation> tableInformation, Dictionary<string, object> additionalFilterDictionary)
        {
            var provider = LorreviaProviderFactory.GetProvider(connectionInformation.DBType);

            using (var conn = new LorreviaConnection(connectionInformation))
            {
                conn.Open();

                using (var cmd = new LorreviaCommand(connectionInformation.DBType))
                {
                    // Built the same way as the load's where clause, so the delete removes exactly
                    // the rows the load with the same filters would read.
                    var strWhere = provider.DelimitColumn("userId") + "=" +
                        userId.ToString() + " ";
                    foreach (var filterKey in additionalFilterDictionary.Keys)
                    {
                        strWhere = strWhere + " AND " + provider.DelimitColumn(filterKey)
                            + " = " + provider.DelimitValue(additionalFilterDictionary[filterKey]);
                    }

                    cmd.Connection = conn;
                    // Every existing row for the user and filters is removed before the inserts;
                    // the delete and the inserts share the connection but no transaction.
                    cmd.CommandText = "DELETE FROM UserDBTableSettings WHERE " +
                        strWhere;

                    cmd.ExecuteNonQuery();

                    foreach (var ti in tableInformation.Values)
                    {
                        // A table is skipped only when it is not an admin table, it has its own
                        // connection information, that connection is for GeneralLedger, and this
                        // connection is not for GeneralLedger.
                        if (ti.IsAdminTable || connectionInformation.ApplicationType == ApplicationType.GeneralLedger ||
                            ti.ConnectionInformation == null || ti.ConnectionInformation.ApplicationType != ApplicationType.GeneralLedger)
                        {
                            // A fresh insert string is built for each table and run through the
                            // one reused command.
                            var command = new SqlInsertCommandString("UserDBTableSettings", connectionInformation.DBType);

                            command.AddField("userId", userId);
                            command.AddField("tableName", ti.TableName);
                            command.AddField("currentIndexName", ti.SortField);

                            // The filter columns are written with each row, so a later load with
                            // the same filters finds it.
                            foreach (var filterKey in additionalFilterDictionary.Keys)
                            {
                                command.AddField(filterKey, additionalFilterDictionary[filterKey]);
                            }

                            string colName = "currentRecord";
                            // Guid keys go to currentRecordGuid, except for BusinessLicensing
                            // connections, which keep them in currentRecord; all other key types
                            // always go to currentRecord.
                            if (ti.KeyValue is Guid && connectionInformation.ApplicationType != ApplicationType.BusinessLicensing)
                            {
                                colName = this.usingGuidColumnName;
                            }
                            command.AddField(colName, ti.KeyValue);
                            cmd.CommandText = command.ToString();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }


        }

    }
}
