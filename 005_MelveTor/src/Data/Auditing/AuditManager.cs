/*
 * Writes audit trails into two tables. Audit gets one header row per audited record, and
 * AuditDetails gets one row per changed column, linked to its header through auditId.
 * InsertMassRecords builds both tables with set-based INSERT ... SELECT statements over a filtered
 * table, and it tags the headers it creates with a new Guid so the detail inserts can find them.
 * InsertAuditRecord inserts one header from an AuditRecord and reads back its identity. It then
 * writes the details through SqlBulkCopy or one INSERT per detail, falling back to the second when
 * the bulk path fails. All statements run on the caller's connection and transaction, so headers
 * and details commit or roll back together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using System.Data;
using System.Transactions;

namespace MelveTor.Data.Auditing
{
    /// <summary>
    /// The class keeps two pieces of shared state: the SaveReferenceInfoToDetails flag and the
    /// per-application schema cache. Both are shared by every caller in the process.
    /// </summary>
    public static class AuditManager
    {
        /// <summary>
        /// Only the two detail writers read this flag, and they read it on each call, so a change
        /// affects every later audit. InsertMassRecords ignores it and always fills referenceId,
        /// referenceTable and auditType.
        /// </summary>
        private static bool _SaveReferenceInfoToDetails = true;
        
        /// <summary>
        /// Determines if the detail items should be auditing using reference table,
        /// reference id, and audit type properties and logged into individual fields
        /// (only for the AuditDetails table).
        /// </summary>
        public static bool SaveReferenceInfoToDetails
        {
            get { return _SaveReferenceInfoToDetails; }
            set { _SaveReferenceInfoToDetails = value; }
        }

        /// <summary>
        /// Audits a bulk change without loading rows into memory. First it copies every row of
        /// tableAudited that matches the where clause into Audit in one statement, using the key
        /// value as referenceId. Then, for each field, it adds an AuditDetails row to each of those
        /// headers. oldValue is whatever the column holds when the statement runs, so it shows
        /// pre-change data only if this runs before the update.
        /// </summary>
        public static void InsertMassRecords(
            LorreviaConnection connection, 
            IDbTransaction transaction,
            string auditHeaderText, 
            string userName, 
            TableInformation tableAudited,
            string tableAuditedWhereClause, //surrounded by single quotes if needed-no "WHERE" keyword
            Dictionary<TableFieldInformation, object> fieldsAndNewValues)

        {
            // Tags only this call's Audit rows, so the detail inserts join to them and not to
            // older headers for the same records.
            Guid uniqueKey = Guid.NewGuid();

            // The where clause is inserted verbatim after " WHERE ". Value {8} sits last in the
            // select list so it lines up with auditType in the column list. For example, three
            // matching rows give three Audit rows that share uniqueKey.
            string insert = string.Format(
                    "Insert INTO Audit ({0}) SELECT {1}, {2}, {3}, {4}, {5}, {8} FROM {6} {7}",
                    connection.Provider.DelimitColumns("referenceId, referenceTable, userName, description, guid, auditType"), 
                    /*1*/ connection.Provider.DelimitColumn(tableAudited.KeyField),
                    /*2*/ connection.Provider.DelimitValue(tableAudited.TableName),
                    /*3*/ connection.Provider.DelimitValue(userName),
                    /*4*/ connection.Provider.DelimitValue(auditHeaderText),
                    /*5*/ connection.Provider.DelimitValue(uniqueKey),
                    /*6*/ tableAudited.TableName,
                    /*7*/ string.IsNullOrEmpty(tableAuditedWhereClause) ? string.Empty : " WHERE " + tableAuditedWhereClause,
                    /*8*/ connection.Provider.DelimitValue(1));
                    
            using (LorreviaCommand cmdAudit = new LorreviaCommand(connection.DBType, insert, connection, transaction))
            {
                // Set-based statements over a whole table can run long, so the timeout is set just
                // below int.MaxValue.
                cmdAudit.CommandTimeout = int.MaxValue - 1;
                cmdAudit.ExecuteNonQuery();
            }
            // All of the below inserts rely on the id being inserted in Audit from above within the same transaction
            foreach (TableFieldInformation tableFieldInfo in fieldsAndNewValues.Keys)
            {
                object newValue = fieldsAndNewValues[tableFieldInfo];
                string columnName = tableFieldInfo.DataBaseColumnName;
                string delimitedOldValueColumn =
                    connection.Provider.DelimitColumn(tableAudited.TableName, columnName);
                string delimitedNewValueValue =
                    connection.Provider.DelimitValue(newValue);
                string displayName = tableFieldInfo.DisplayName;
                Type newValueDataType = tableFieldInfo.DataType;
                
                // String columns need no conversion: the raw column and the delimited new value
                // are used as they are.
                if (newValueDataType == typeof(string))
                {
                }
                else if (newValueDataType == typeof(DateTime))
                {
                    // For DateTime fields, the old value is rebuilt as text from MONTH, DAY and
                    // YEAR joined by '/', which drops the time part. The new value is formatted in
                    // .NET as MM/dd/yyyy, and a null new value is stored as an empty string.
                    string delimitedColumn = connection.Provider.DelimitColumn(tableAudited.TableName, columnName);
                    delimitedOldValueColumn =
                        String.Format(" ( CONVERT(VARCHAR, MONTH({0})) + '/' + CONVERT(VARCHAR, DAY({0})) + '/' + CONVERT(VARCHAR, YEAR({0})) ) ", delimitedColumn);
                    if (newValue != null)
                    {
                        delimitedNewValueValue = String.Format(
                            " CONVERT(VARCHAR(255), {0}) ",
                            connection.Provider.DelimitValue(newValue.ToType<DateTime>().ToString("MM/dd/yyyy")));
                    }
                    else 
                    {
                        delimitedNewValueValue = connection.Provider.DelimitValue(string.Empty);
                    }
                }
                else
                {
                    // Every other type is converted to VARCHAR(255) on both sides, so the detail
                    // columns always receive text.
                    delimitedOldValueColumn =
                        String.Format(" CONVERT(VARCHAR(255), {0}) ", connection.Provider.DelimitColumn(tableAudited.TableName, columnName));
                    delimitedNewValueValue =
                        String.Format(
                            " CONVERT(VARCHAR(255), {0}) ",
                            connection.Provider.DelimitValue(newValue));
                }

                // Joins Audit to the audited table on key = Audit.referenceId and filters on this
                // call's guid. Each header in the join therefore gets a detail row whose auditId
                // is the header's id. Display names are cut to 60 characters. For example, three
                // headers and two fields give six detail rows from two statements.
                string auditDetailInsert = string.Format(
                    "INSERT INTO AuditDetails ({0}) SELECT {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8} FROM Audit JOIN {9} ON {10}={11} WHERE {12}={13}",
                    /*0*/connection.Provider.DelimitColumns("auditId, referenceId, referenceTable, dbColumnName, displayColumnName, oldValue, newValue, auditType"),
                    /*1*/connection.Provider.DelimitColumn("Audit", "id"),
                    /*2*/connection.Provider.DelimitColumn("Audit", "referenceId"),
                    /*3*/connection.Provider.DelimitColumn("Audit", "referenceTable"),
                    /*4*/connection.Provider.DelimitValue(columnName),
                    /*5*/connection.Provider.DelimitValue(displayName.Substring(0, Math.Min(displayName.Length, 60))),
                    /*6*/delimitedOldValueColumn,
                    /*7*/delimitedNewValueValue,
                    /*8*/connection.Provider.DelimitValue(1),
                    /*9*/tableAudited.TableName,
                    /*10*/connection.Provider.DelimitColumn(tableAudited.TableName, tableAudited.KeyField),
                    /*11*/connection.Provider.DelimitColumn("Audit", "referenceId"),
                    /*12*/connection.Provider.DelimitColumn("Audit", "guid"),
                    /*13*/connection.Provider.DelimitValue(uniqueKey));

                using (LorreviaCommand cmdAuditDetails = new LorreviaCommand(connection.DBType, auditDetailInsert, connection, transaction))
                {
                    cmdAuditDetails.CommandTimeout = int.MaxValue-1;
                    cmdAuditDetails.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Opens its own connection for a single record. It starts a local transaction only when no
        /// ambient System.Transactions transaction exists; otherwise trans stays null and the work
        /// joins the ambient one. Any exception is caught and not rethrown: a local transaction is
        /// rolled back and -1 is returned, so -1 is the only failure signal.
        /// </summary>
        public static long InsertAuditRecord(AuditRecord auditRecord, DatabaseConnectionInformation connectionInformation)
        {
            long id = -1;
            using(LorreviaConnection connection = new LorreviaConnection(connectionInformation))
            {
                connection.Open();
                IDbTransaction trans = null;

                if (System.Transactions.Transaction.Current == null)
                {
                    trans = connection.BeginTransaction();
                }

                try
                {
                    id = InsertAuditRecord(auditRecord, connection, trans);
                    if (trans != null)
                    {
                        trans.Commit();
                    }
                }
                catch
                {
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                }
            }
            return id;
        }

        /// <summary>
        /// Returns an empty string for null instead of null. Longer strings are cut; for example,
        /// ("abcdef", 4) gives "abcd".
        /// </summary>
        private static string TrimString(string value, int maxLength)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (value.Length <= maxLength)
            {
                return value;
            }

            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// Inserts the header, then its details, then, for deletions, removes older audit history
        /// for the same record. It returns the new Audit identity. Exceptions propagate to the
        /// caller.
        /// </summary>
        public static long InsertAuditRecord(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
        {
            long id = -1;
            SqlInsertCommandString command = new SqlInsertCommandString("Audit", connection.DBType);
            
            ApplicationType appType = connection.GetApplicationType();
            
            // For these two application types, a reference id that is not a Guid is replaced with
            // Guid.Empty. The change is written back into the caller's AuditRecord.
            if (!(auditRecord.ReferenceId is Guid))
            {
                if (appType == ApplicationType.BuildingDepartment ||
                    appType == ApplicationType.FieldInspection)
                {
                    auditRecord.ReferenceId = Guid.Empty;
                }
            }
            
            // Text values are cut to their column limits of 50, 200 or 30 characters before they
            // go into the INSERT.
            command.AddField("referenceId", auditRecord.ReferenceId);
            command.AddField("referenceTable", TrimString(auditRecord.ReferenceTable, 50));
            command.AddField("referenceField1", TrimString(auditRecord.ReferenceField1, 50));
            command.AddField("referenceField2", TrimString(auditRecord.ReferenceField2, 50));
            command.AddField("referenceField3", TrimString(auditRecord.ReferenceField3, 50));
            command.AddField("referenceField4", TrimString(auditRecord.ReferenceField4, 50));
            command.AddField("referenceFieldLabel1", TrimString(auditRecord.ReferenceFieldLabel1, 50));
            command.AddField("referenceFieldLabel2", TrimString(auditRecord.ReferenceFieldLabel2, 50));
            command.AddField("referenceFieldLabel3", TrimString(auditRecord.ReferenceFieldLabel3, 50));
            command.AddField("referenceFieldLabel4", TrimString(auditRecord.ReferenceFieldLabel4, 50));
            command.AddField("description", TrimString(auditRecord.Description, 200));
            command.AddField("userName", TrimString(auditRecord.UserName, 30));
            command.AddField("auditType", auditRecord.AuditType);
            
            // When FilterType has no value, the filterType column is left out of the INSERT
            // entirely.
            if (auditRecord.FilterType.HasValue)
            {
                command.AddField("filterType", auditRecord.FilterType);
            }

            // Custom fields are added last. SqlInsertCommandString matches column names
            // case-insensitively and overwrites, so a custom field named like a standard column
            // replaces that column's value.
            foreach (string customField in auditRecord.CustomFields.Keys)
            {
                command.AddField(customField, auditRecord.CustomFields[customField]);
            }

            using (LorreviaCommand cmd = new LorreviaCommand(connection.DBType, command.ToString(), connection, transaction))
            {
                // Replaces the plain INSERT text with a batch. NOCOUNT suppresses the row-count
                // message, and SCOPE_IDENTITY returns the id this INSERT created in this scope.
                // Every detail row needs that id as its auditId.
                cmd.CommandText = "SET NOCOUNT ON; " + command.ToString() + "; SELECT SCOPE_IDENTITY();";
                id = Convert.ToInt64(cmd.ExecuteScalar());

                bool insertIndividually = true;
                // Bulk insertion is tried only above three details: four details go to the bulk
                // path, three are inserted one by one. If the bulk path returns false, individual
                // inserts run instead. With zero details the individual loop does nothing.
                if (auditRecord.Details.Count > 3)
                {
                    insertIndividually = false;
                    if (!BulkInsertAuditDetails(auditRecord, connection, transaction, id))
                    {
                        insertIndividually = true;
                    }
                }

                if (insertIndividually)
                {
                    InsertAuditDetailsIndividually(auditRecord, connection, id, cmd);
                }

                // A delete audit keeps only this new header. All older Audit rows with the same
                // referenceId and referenceTable are deleted, together with their details. The
                // details are deleted first because their subquery reads ids from the Audit rows
                // that the second statement removes.
                if (auditRecord.AuditType == AuditTypes.DeleteRecord)
                {
                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(connection.DBType);
                    string deleteCommand = string.Format(
                        "DELETE FROM AuditDetails WHERE {6} in (SELECT {4} from Audit WHERE {0}={1} AND {2}={3} AND {4} <> {5})",
                        provider.DelimitColumn("Audit", "referenceId"),
                        provider.DelimitValue(auditRecord.ReferenceId),
                        provider.DelimitColumn("Audit", "referenceTable"),
                        provider.DelimitValue(auditRecord.ReferenceTable),
                        provider.DelimitColumn("Audit", "id"),
                        provider.DelimitValue(id),
                        provider.DelimitColumn("AuditDetails", "auditId"));
                    cmd.CommandText = deleteCommand;
                    cmd.ExecuteNonQuery();

                    deleteCommand = string.Format(
                        "DELETE FROM Audit WHERE {0}={1} AND {2}={3} AND {4} <> {5}",
                        provider.DelimitColumn("referenceId"),
                        provider.DelimitValue(auditRecord.ReferenceId),
                        provider.DelimitColumn("referenceTable"),
                        provider.DelimitValue(auditRecord.ReferenceTable),
                        provider.DelimitColumn("id"),
                        provider.DelimitValue(id));
                    cmd.CommandText = deleteCommand;
                    cmd.ExecuteNonQuery();
                }
            }

            return id;
        }

        /// <summary>
        /// Reuses the header's command object, so each detail INSERT runs on the same connection
        /// and transaction. Each detail costs one round trip.
        /// </summary>
        private static void InsertAuditDetailsIndividually(AuditRecord auditRecord, LorreviaConnection connection, long id, LorreviaCommand command)
        {
            foreach (AuditDetailItem detail in auditRecord.Details)
            {
                SqlInsertCommandString commandDetail = new SqlInsertCommandString("AuditDetails", connection.DBType);
                commandDetail.AddField("dbColumnName", TrimString(detail.ColumnName, 60));
                string detailColumnName = detail.DisplayColumnName;
                // Caps display names with an ellipsis. When long names are not allowed, anything
                // over 60 characters becomes its first 57 plus "..." (60 in total). When they are
                // allowed, anything over 254 becomes its first 251 plus "..." (254 in total).
                if(detailColumnName.Length > 60 && !detail.AllowLongDisplayName)
                {
                    detailColumnName = detailColumnName.Substring(0,57);
                    detailColumnName += "...";
                }
                else if (detailColumnName.Length > 254 && detail.AllowLongDisplayName)
                {
                    detailColumnName = detailColumnName.Substring(0, 251);
                    detailColumnName += "...";
                }
                commandDetail.AddField("displayColumnName", detailColumnName);
                
                // Reference columns are written only while SaveReferenceInfoToDetails is set;
                // otherwise the INSERT leaves them out.
                if (SaveReferenceInfoToDetails)
                {
                    commandDetail.AddField("referenceId", detail.ReferenceId);
                    commandDetail.AddField("referenceTable", TrimString(detail.ReferenceTable,50));
                    commandDetail.AddField("auditType", (int)detail.AuditType);
                }
                
                commandDetail.AddField("oldValue", detail.OldValue);
                commandDetail.AddField("newValue", detail.NewValue);
                commandDetail.AddField("auditId", id);

                //add custom fields
                foreach (string customField in detail.CustomFields.Keys)
                {
                    commandDetail.AddField(customField, detail.CustomFields[customField]);
                }
                command.CommandText = commandDetail.ToString();
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Caches the AuditDetails schema per application type. An entry is filled on first use and
        /// then kept, unrefreshed, for the life of the process.
        /// </summary>
        private static Dictionary<ApplicationType, DataTable> _DictAuditDetailSchema = new Dictionary<ApplicationType, DataTable>();
        /// <summary>
        /// Fills a DataTable shaped like AuditDetails and sends it in one SqlBulkCopy. Any failure
        /// returns false instead of throwing, and InsertAuditRecord takes false as the signal to
        /// insert the details individually.
        /// </summary>
        private static bool BulkInsertAuditDetails(
            AuditRecord auditRecord, 
            LorreviaConnection connection, 
            IDbTransaction transaction,
            long id)
        {
            //this is a generic table for the given database (kiosk, bralanor, field)
            DataTable schemaDt = null;
            try
            {
                ApplicationType type = ApplicationType.None;
                string dbPrefix = string.Empty;
                // The cache key comes from characters 1 to 3 of the database name, read only when
                // the name is longer than four characters. For example, "X012Y" gives "012", which
                // parses to 12 and is cast to ApplicationType. A short or non-numeric name leaves
                // the type as None.
                if(connection.Database.Length > 4)
                {
                    dbPrefix = connection.Database.Substring(1,3);
                }
                int typeInt;
                if(int.TryParse(dbPrefix, out typeInt))
                {
                    type = (ApplicationType)typeInt;
                }

                // Loads the schema only once per type. Clone copies the columns but no rows, so
                // each call starts with an empty table and the cached one is never modified.
                if (!_DictAuditDetailSchema.ContainsKey(type))
                {
                    _DictAuditDetailSchema[type] = DataSetTools.GetTableSchema("AuditDetails", null, connection, transaction);
                }

                if (_DictAuditDetailSchema.ContainsKey(type))
                {
                    schemaDt = _DictAuditDetailSchema[type].Clone();
                }
            }
            catch(Exception)
            {
                return false;
            }

            if(schemaDt == null)
            {
                return false;
            }
            try
            {
                foreach (AuditDetailItem detail in auditRecord.Details)
                {
                    DataRow row = schemaDt.NewRow();
                    row["dbColumnName"] = TrimString(detail.ColumnName, 60);
                    string detailColumnName = detail.DisplayColumnName;
                    if (detailColumnName.Length > 60 && !detail.AllowLongDisplayName)
                    {
                        detailColumnName = detailColumnName.Substring(0, 57);
                        detailColumnName += "...";
                    }
                    else if (detailColumnName.Length > 254 && detail.AllowLongDisplayName)
                    {
                        detailColumnName = detailColumnName.Substring(0, 251);
                        detailColumnName += "...";
                    }
                    row["displayColumnName"] = detailColumnName;

                    if (SaveReferenceInfoToDetails)
                    {
                        // A null reference id leaves the column unset (DBNull) instead of
                        // assigning null.
                        if (detail.ReferenceId != null)
                        {
                            row["referenceId"] = detail.ReferenceId;
                        }
                        row["referenceTable"] = TrimString(detail.ReferenceTable, 50);
                        row["auditType"] = (int)detail.AuditType;
                    }
                    row["oldValue"] = detail.OldValue;
                    row["newValue"] = detail.NewValue;
                    row["auditId"] = id;

                    foreach (string customField in detail.CustomFields.Keys)
                    {
                        // Each custom field must exist as a column in the cached schema. An
                        // unknown name makes the indexer throw, which ends in false.
                        row[customField] = detail.CustomFields[customField];
                    }
                    schemaDt.Rows.Add(row);
                }

                // Needs the native SQL Server connection, and the cast fails for any transaction
                // that is not a SqlTransaction. TableLock locks the table for the copy, and rows
                // are sent in batches of 2500.
                if (schemaDt.Rows.Count > 0)
                {
                    System.Data.SqlClient.SqlConnection conn = 
                        connection.GetNativeConnectionObject<System.Data.SqlClient.SqlConnection>();
                        
                    System.Data.SqlClient.SqlTransaction trans =
                        (System.Data.SqlClient.SqlTransaction)transaction;
                    using (System.Data.SqlClient.SqlBulkCopy bulkCopy = new System.Data.SqlClient.SqlBulkCopy(conn, System.Data.SqlClient.SqlBulkCopyOptions.TableLock, trans))
                    {
                        bulkCopy.DestinationTableName = "AuditDetails";
                        bulkCopy.BatchSize = 2500;
                        bulkCopy.WriteToServer(schemaDt);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
