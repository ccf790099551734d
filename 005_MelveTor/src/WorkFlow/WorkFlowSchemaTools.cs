/*
 * Creates and upgrades the workflow database schema through a connection and transaction the
 * caller supplies, and carries out one data migration. CreateWorkFlowTables builds each missing
 * workflow table with SchemaHelper calls or literal SQL Server scripts, folds each step's result
 * into one ErrorCode, and hands the history table to CreateWorkFlowHistoryTables.
 * CreateWorkFlowRecordsTables builds one more table the same way. AddBackupUserField and
 * AddBackupDepartmentField add flag columns that the base tables lack. AddBackupDepartmentField
 * loads every workflow table into a WorkFlowDataSet, reads each user's isBackupUser flag, then
 * marks or creates department rows and saves them, so the FlowUsers column has to exist before it
 * runs.
 */
using System;
using System.Linq;
using System.Data;
using System.Diagnostics;

using MelveTor.Tools.SchemaTools;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;

namespace MelveTor.WorkFlow
{
    /// <summary>
    /// Workflow related routines.
    /// </summary>
    public static class WorkFlowSchemaTools
    {
        /// <summary>
        /// Modify the schema to add the backup department flag.
        /// </summary>
        /// <param name="connection">Connection to database.</param>
        /// <param name="transaction">Transaction framing actions.</param>
        /// <param name="tableDepartments">Table of departments to be added to backup users who don't have them.</param>
        /// <returns>ErrorCode.  Possible values:   Success, or Fail with Exception (default of ErrorCode)</returns>
        public static ErrorCode AddBackupDepartmentField(LorreviaConnection connection, IDbTransaction transaction, DataTable tableDepartments)
        {
            // The column check also guards against a second run: once isBackupDepartment exists,
            // the method returns success without touching any rows, so the migration below runs
            // only on the call that adds the column.
            SchemaHelper schemaHelper = new SchemaHelper(connection, transaction);
            if (schemaHelper.ColumnExistsInTable("isBackupDepartment", "FlowDepartments"))
            {
                return new ErrorCode(true);
            }

            // The column is added before the data is read, through the same helper and
            // transaction, so the FlowDepartments.* query below returns isBackupDepartment and the
            // saved rows can set it. If adding it fails, that ErrorCode goes back unchanged and
            // nothing is loaded.
            ErrorCode errorCode = schemaHelper.CreateColumn("FlowDepartments", "isBackupDepartment", "smallint", false, 0);
            if (!errorCode.Success)
            {
                return errorCode;
            }

            WorkFlowDataSet dataSet = new WorkFlowDataSet();
            LorreviaProvider qp = connection.Provider;
            string sqlPars = string.Empty;
            // Builds one batch of ten SELECT statements separated by semicolons, one per workflow
            // table, in a fixed order. Every statement after the first joins FlowGroups on the
            // table's flowGroupID but selects only that table's own columns, and DISTINCT drops
            // repeated rows. Only FlowUsers is ordered, by userName ascending, so the loop below
            // visits users in name order. qp supplies the delimited column comparisons for the
            // connection's provider.
            string sql = "SELECT DISTINCT " + dataSet.FlowGroups.TableName + ".* FROM " + dataSet.FlowGroups.TableName;
            sql += ";SELECT DISTINCT " + dataSet.FlowGroupProperties.TableName + ".* FROM " + dataSet.FlowGroupProperties.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowGroupProperties.TableName, "flowGroupID");
            sql += ";SELECT DISTINCT " + dataSet.FlowLevels.TableName + ".* FROM " + dataSet.FlowLevels.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowLevels.TableName, "flowGroupID");
            sql += ";SELECT DISTINCT " + dataSet.FlowLevelProperties.TableName + ".* FROM " + dataSet.FlowLevelProperties.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowLevelProperties.TableName, "flowGroupID");
            sql += ";SELECT DISTINCT " + dataSet.FlowLinks.TableName + ".* FROM " + dataSet.FlowLinks.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowLinks.TableName, "flowGroupID");
            sql += ";SELECT DISTINCT " + dataSet.FlowLinkProperties.TableName + ".* FROM " + dataSet.FlowLinkProperties.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowLinkProperties.TableName, "flowGroupID");
            sql += ";SELECT DISTINCT " + dataSet.FlowUsers.TableName + ".* FROM " + dataSet.FlowUsers.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowUsers.TableName, "flowGroupID") + " ORDER BY " + qp.DelimitColumn(dataSet.FlowUsers.TableName, dataSet.FlowUsers.userNameColumn.ColumnName) + " ASC ";
            sql += ";SELECT DISTINCT " + dataSet.FlowDepartments.TableName + ".* FROM " + dataSet.FlowDepartments.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowDepartments.TableName, "flowGroupID");
            sql += ";SELECT DISTINCT " + dataSet.FlowLinksUserFieldValues.TableName + ".* FROM " + dataSet.FlowLinksUserFieldValues.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowLinksUserFieldValues.TableName, "flowGroupID");
            sql += ";SELECT DISTINCT " + dataSet.FlowDistributions.TableName + ".* FROM " + dataSet.FlowDistributions.TableName + " LEFT JOIN FlowGroups ON " + qp.DelimitEqual("FlowGroups", "id", dataSet.FlowDistributions.TableName, "flowGroupID");
            
            LorreviaDataAdapter adapter = new LorreviaDataAdapter(connection.DBType, sql, connection);
            // The result sets of the batch arrive under the adapter's default names Table, Table1,
            // Table2 and so on, in statement order, and these mappings route them to the typed
            // tables. Count is read after each Add, so after the first mapping Count is 1 and the
            // second name becomes Table1, up to Table9 for FlowDistributions. If the SELECTs are
            // reordered, these lines must be reordered to match, or rows load into the wrong
            // tables.
            adapter.TableMappings.Add("Table", dataSet.FlowGroups.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowGroupProperties.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLevels.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLevelProperties.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLinks.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLinkProperties.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowUsers.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowDepartments.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowLinksUserFieldValues.TableName);
            adapter.TableMappings.Add("Table" + adapter.TableMappings.Count.ToString(), dataSet.FlowDistributions.TableName);

            try
            {
                // Constraints are off while the ten tables fill one after another, so keys and
                // relations in the typed dataset are not checked against a half-loaded set.
                // Turning them back on checks everything at once and throws if any row breaks a
                // rule. ADO.NET then sets RowError on the offending rows, which the catch block
                // can print.
                dataSet.EnforceConstraints = false;
                adapter.SelectCommand.CommandText = sql;
                // The select runs inside the caller's transaction, so it sees the column just
                // created and shares one unit of work with the save at the end.
                adapter.SelectCommand.Transaction = transaction;
                adapter.Fill(dataSet);
                dataSet.EnforceConstraints = true;
            }
            catch (Exception ex)
            {
                // Row errors are written out only when a debugger is attached. In every case the
                // exception is caught here and returned as a failed ErrorCode.
                if (Debugger.IsAttached)
                {
                    // Scans every loaded table and writes only the non-empty RowError messages to
                    // the debug output, such as those set when re-enabling constraints fails.
                    foreach (DataTable table in dataSet.Tables)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            string s = row.RowError;
                            if (!string.IsNullOrEmpty(s))
                            {
                                Debug.WriteLine(s);
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }
                // The load failed, so no rows are changed or saved. The caller decides whether to
                // roll back the transaction.
                return new ErrorCode("Error loading workflow data for backup departments.", ex);
            }

            //Set created rows to be the backup users.
            foreach (WorkFlowDataSet.FlowUsersRow userRow in dataSet.FlowUsers)
            {
                // Only users whose isBackupUser is not 0 are changed. All other users and their
                // department rows stay as they were loaded.
                if (userRow.isBackupUser != 0)
                {
                    // Looks up the user's own department rows. isForGroup = 0 excludes group-level
                    // rows, and the id is concatenated into the filter as a number. For example,
                    // user 7 gives "isForGroup = 0 AND flowUserID = 7".
                    WorkFlowDataSet.FlowDepartmentsRow[] departmentRows = dataSet.FlowDepartments.Select("isForGroup = 0 AND flowUserID = " + userRow.id.ToString()) as WorkFlowDataSet.FlowDepartmentsRow[];
                    // A backup user with no personal department rows gets one new row for each row
                    // of tableDepartments, each marked as a backup department. For example, user 7
                    // in group 3 with a three-row tableDepartments yields three new
                    // FlowDepartments rows with flowUserID 7 and flowGroupID 3. An empty
                    // tableDepartments adds nothing for that user.
                    if (departmentRows.Length == 0)
                    {
                        foreach (DataRow departmentRow in tableDepartments.Rows)
                        {
                            WorkFlowDataSet.FlowDepartmentsRow row = dataSet.FlowDepartments.NewFlowDepartmentsRow();
                            // tableDepartments must have a column named department. Its value is
                            // converted to string with ToType before it is stored.
                            row.department = departmentRow["department"].ToType<string>();
                            row.flowGroupID = userRow.flowGroupID;
                            row.flowUserID = userRow.id;
                            row.isBackupDepartment = 1;
                            row.isForGroup = 0;
                            dataSet.FlowDepartments.AddFlowDepartmentsRow(row);
                        }
                    }
                    else
                    {
                        // When the user already has personal department rows, those rows are
                        // flagged instead and nothing is added, even if tableDepartments lists
                        // other departments.
                        foreach (WorkFlowDataSet.FlowDepartmentsRow departmentRow in departmentRows)
                        {
                            departmentRow.isBackupDepartment = 1;
                        }
                    }
                }
            }


            // The new and flagged rows are written through the same connection and transaction
            // that added the column.
            DataSetTools.SaveDataSetToDatabase(connection, transaction, dataSet);

            return new ErrorCode(true);
        }


        /// <summary>
        /// Modify the schema to add the backup user flag.
        /// </summary>
        /// <param name="connection">Connection to database.</param>
        /// <param name="transaction">Transaction framing actions.</param>
        /// <returns>ErrorCode.  Possible values:   Success, or Fail with Exception (default of ErrorCode)</returns>
        public static ErrorCode AddBackupUserField(LorreviaConnection connection, IDbTransaction transaction)
        {
            // If isBackupUser already exists, the method reports success and changes nothing.
            // Otherwise the column is created as smallint with 0 passed as its default, and
            // CreateColumn's result is returned as it is. AddBackupDepartmentField reads this flag
            // from FlowUsers rows, so this method has to run before it.
            SchemaHelper schemaHelper = new SchemaHelper(connection, transaction);
            if (!schemaHelper.ColumnExistsInTable("isBackupUser", "FlowUsers"))
            {
                return schemaHelper.CreateColumn("FlowUsers", "isBackupUser", "smallint", false, 0);
            }

            return new ErrorCode(true);
        }



        /// <summary>
        /// Creates the work flow tables if they do not exist.
        /// </summary>
        /// <param name="connection">Connection to database.</param>
        /// <param name="transaction">Transaction framing actions.</param>
        /// <returns>ErrorCode.  Possible values:   Success, or Fail with Exception (default of ErrorCode)</returns>
        public static ErrorCode CreateWorkFlowRecordsTables(LorreviaConnection connection, IDbTransaction transaction)
        {
            // This ErrorCode is returned unchanged when the table already exists or is created
            // without an exception. Only a thrown exception produces a different result.
            ErrorCode errorCode = new ErrorCode();

            var schemaHelper = new SchemaHelper(connection, transaction);

            if (!schemaHelper.TableExists("WorkFlowRecords"))
            {
                // SQL Server script that creates WorkFlowRecords with an identity id as the
                // clustered primary key, then adds a default of 0 for creationApplication in the
                // same batch. The other NOT NULL columns have no default, so every insert must
                // supply them.
                string table = @"
CREATE TABLE [dbo].[WorkFlowRecords](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[creationApplication] [int] NOT NULL,
	[currentWorkFlowLevelID] [bigint] NOT NULL,
	[workFlowType] [int] NOT NULL,
	[currentApplication] [int] NOT NULL,
 CONSTRAINT [PK_WorkFlowRecords] PRIMARY KEY CLUSTERED 
(
	[id] ASC
) ON [PRIMARY]
) ON [PRIMARY]
;

ALTER TABLE [dbo].[WorkFlowRecords] ADD  CONSTRAINT [DF_Table_1_application]  DEFAULT ((0)) FOR [creationApplication];";

                // Exceptions from the existence check or the script are caught and returned as a
                // failed ErrorCode with the message below, not rethrown.
                try
                {
                    if (!schemaHelper.TableExists("WorkFlowRecords"))
                    {
                        DataTools.ExecuteNonQuery(connection, transaction, table);                                                
                    }
                }
                catch (Exception ex)
                {
                    return new ErrorCode("Error creating WorkFlowRecords table.", ex);
                }
            }

            return errorCode;
        }

        /// <summary>
        /// Creates the work flow tables if they do not exist.
        /// </summary>
        /// <param name="connection">Connection to database.</param>
        /// <param name="transaction">Transaction framing actions.</param>
        /// <returns>ErrorCode.  Possible values:   Success, or Fail with Exception (default of ErrorCode)</returns>
        public static ErrorCode CreateWorkFlowTables(LorreviaConnection connection, IDbTransaction transaction)
        {
            // Each table below is checked on its own, so a call on a partly built schema creates
            // only the missing tables. A table that already exists is skipped whole, so a column
            // added to its block here later never reaches existing databases; the two AddBackup
            // methods add their flags separately. Each step's result is folded into errorCode, and
            // a failing step does not stop the later ones.
            ErrorCode errorCode = new ErrorCode();

            // One SchemaHelper serves every table. Its Connection and Transaction are handed on to
            // the raw scripts below, so every step runs in the caller's transaction.
            SchemaHelper schemaHelper = new SchemaHelper(connection, transaction);

            if (!schemaHelper.TableExists("FlowGroups"))
            {
                string table = "FlowGroups";
                // AddBackupDepartmentField joins each later table's flowGroupID to FlowGroups.id,
                // so FlowGroups is created first.
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "groupName", "varchar(30)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "isDefaultGroup", "smallint", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "inactive", "smallint", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "workFlowType", "int", false, 0));
                // Index names follow IX_<table>_<column>, for example IX_FlowGroups_groupName, and
                // each index covers a single column.
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_groupName", table, "groupName", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_isDefaultGroup", table, "isDefaultGroup", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_inactive", table, "inactive", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_workFlowType", table, "workFlowType", false));
            }


            if (!schemaHelper.TableExists("FlowGroupProperties"))
            {
                string table = "FlowGroupProperties";
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                // Across these tables, id-reference columns such as flowGroupID, flowLevelID and
                // flowUserID take -1 as the value passed, text columns take an empty string, and
                // flag or number columns take 0.
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "fieldName", "varchar(35)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "value", "varchar(255)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
            }


            if (!schemaHelper.TableExists("FlowLevels"))
            {
                string table = "FlowLevels";
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "name", "varchar(20)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowRow", "int", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "nodeType", "int", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "dontSendEmailsToLevel", "int", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "nodeCategory", "int", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_name", table, "name", false));
            }


            if (!schemaHelper.TableExists("FlowLevelProperties"))
            {
                string table = "FlowLevelProperties";
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowLevelID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "fieldName", "varchar(35)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "value", "varchar(255)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowLevelID", table, "flowLevelID", false));
            }


            if (!schemaHelper.TableExists("FlowLinks"))
            {
                string table = "FlowLinks";
                // parentFlowID and childFlowID each get their own index, so links can be searched
                // from either end.
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "parentFlowID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "childFlowID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "name", "varchar(30)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_parentFlowID", table, "parentFlowID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_childFlowID", table, "childFlowID", false));
            }


            if (!schemaHelper.TableExists("FlowLinkProperties"))
            {
                string table = "FlowLinkProperties";
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowLinkID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "fieldName", "varchar(35)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "value", "varchar(255)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowLinkID", table, "flowLinkID", false));
            }


            if (!schemaHelper.TableExists("FlowUsers"))
            {   //allDepartments = 0 (false), 1 (true).
                string table = "FlowUsers";
                // FlowUsers is created here without isBackupUser. AddBackupUserField adds that
                // column, both to databases this method builds and to existing ones.
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowLevelID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "userName", "varchar(50)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "userID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "allDepartments", "smallint", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowLevelID", table, "flowLevelID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_userID", table, "userID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_userName", table, "userName", false));
            }


            if (!schemaHelper.TableExists("FlowDepartments"))
            {
                string table = "FlowDepartments";
                // FlowDepartments is created without isBackupDepartment, which
                // AddBackupDepartmentField adds and fills. That method treats rows with isForGroup
                // = 0 as a user's own departments.
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "department", "varchar(12)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowUserID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "isForGroup", "smallint", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_department", table, "department", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowUserID", table, "flowUserID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_isForGroup", table, "isForGroup", false));
            }

            if (!schemaHelper.TableExists("FlowLinksUserFieldValues"))
            {
                string table = "FlowLinksUserFieldValues";
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowLinkID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "value", "varchar(255)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowLinkID", table, "flowLinkID", false));
            }

            if (!schemaHelper.TableExists("FlowDistributions"))
            {
                string table = "FlowDistributions";
                errorCode.CombineErrorCode(schemaHelper.CreateTable(table, "id", "bigint", true));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowGroupID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowLevelID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "flowUserID", "bigint", false, -1));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "fromValue", "varchar(12)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "toValue", "varchar(12)", false, string.Empty));
                errorCode.CombineErrorCode(schemaHelper.CreateColumn(table, "filterType", "int", false, 0));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowGroupID", table, "flowGroupID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowLevelID", table, "flowLevelID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_flowUserID", table, "flowUserID", false));
                errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_" + table + "_filterType", table, "filterType", false));
            }

            if (!schemaHelper.TableExists("WebWorkFlowRequests"))
            {
                // SQL Server script that creates WebWorkFlowRequests with an identity primary key
                // and an index on guid. It sets defaults of -1 for associatedRecordID and
                // flowLevelID and 0 for actionType. guid and userName have no default and must be
                // supplied on insert, while dateSent may be null.
                string table = @"CREATE TABLE [dbo].[WebWorkFlowRequests](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[guid] [uniqueidentifier] NOT NULL,
	[associatedRecordID] [bigint] NOT NULL,
	[dateSent] [datetime] NULL,
	[userName] [varchar](35) NOT NULL,
	[flowLevelID] [bigint] NOT NULL,
   [actionType] [int] NOT NULL,
 CONSTRAINT [PK_WebWorkFlowRequests] PRIMARY KEY CLUSTERED 
(
	[id] ASC
) ON [PRIMARY]
) ON [PRIMARY]

;
/****** Object:  Index [IX_WebWorkFlowRequests_GUID]    Script Date: 08/27/2009 10:20:40 ******/
CREATE NONCLUSTERED INDEX [IX_WebWorkFlowRequests_GUID] ON [dbo].[WebWorkFlowRequests] 
(
	[guid] ASC
) ON [PRIMARY];

ALTER TABLE [dbo].[WebWorkFlowRequests] ADD  CONSTRAINT [DF_WebWorkFlowRequests_purchaseOrderID]  DEFAULT ((-1)) FOR [associatedRecordID];
ALTER TABLE [dbo].[WebWorkFlowRequests] ADD  CONSTRAINT [DF_WebWorkFlowRequests_approvalLevelID]  DEFAULT ((-1)) FOR [flowLevelID];
ALTER TABLE [dbo].[WebWorkFlowRequests] ADD  CONSTRAINT [DF_WebWorkFlowRequests_actionType]  DEFAULT ((0)) FOR [actionType];";
                // Unlike the other steps, this script runs outside any try and its outcome is not
                // folded into errorCode. An exception here reaches the caller, and the history
                // table after it is not created.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, table);
            }

            // The history table is checked both here and inside CreateWorkFlowHistoryTables, which
            // can also be called on its own.
            if (!schemaHelper.TableExists("WorkFlowHistory"))
            {
                // Passes on the helper's connection and transaction, so the history table is built
                // in the same transaction as the tables above.
                errorCode.CombineErrorCode(CreateWorkFlowHistoryTables(schemaHelper.Connection, schemaHelper.Transaction));
            }

            return errorCode;
        }

        /// <summary>
        /// Creates the WorkFlow History tables if they do not exist.
        /// </summary>
        /// <param name="connection">Connection to database.</param>
        /// <param name="transaction">Transaction framing actions.</param>
        /// <returns>ErrorCode.  Possible values:   Success, or Fail with Exception (default of ErrorCode)</returns>
        public static ErrorCode CreateWorkFlowHistoryTables(LorreviaConnection connection, IDbTransaction transaction)
        {
            // As in CreateWorkFlowRecordsTables, this default ErrorCode is what the method returns
            // unless the check or the script throws.
            ErrorCode errorCode = new ErrorCode();

            // SQL Server script for WorkFlowHistory: an identity id as the clustered key and
            // indexes on associatedRecordID and workFlowType. It sets defaults of -1 for
            // associatedRecordID and 0 for changeType and workFlowType. The last two defaults are
            // unnamed, so SQL Server generates their constraint names. notes uses the text type,
            // and TEXTIMAGE_ON places its storage on PRIMARY.
            string table = @"CREATE TABLE [dbo].[WorkFlowHistory](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[associatedRecordID] [bigint] NOT NULL,
	[entryDate] [datetime] NULL,
	[currentApprovalLevelID] [bigint] NOT NULL,
	[newApprovalLevelID] [bigint] NOT NULL,
	[briefReason] [varchar](49) NOT NULL,
	[notes] [text] NOT NULL,
	[entryUserName] [varchar](30) NOT NULL,
	[entryUserID] [bigint] NOT NULL,
	[workFlowType] [int] NOT NULL,
	[changeType] [int] NOT NULL,
   [fromWeb] [smallint] NOT NULL,
 CONSTRAINT [PK_WorkFlowHistory] PRIMARY KEY CLUSTERED 
(
	[id] ASC
)WITH FILLFACTOR = 100 ON [PRIMARY]
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]

;

CREATE NONCLUSTERED INDEX [IX_WorkFlowHistory_associatedRecordID] ON [dbo].[WorkFlowHistory] 
(
	[associatedRecordID] ASC
)WITH FILLFACTOR = 100 ON [PRIMARY]
;

CREATE NONCLUSTERED INDEX [IX_WorkFlowHistory_workFlowType] ON [dbo].[WorkFlowHistory] 
(
	[workFlowType] ASC
)WITH FILLFACTOR = 100 ON [PRIMARY]
;

ALTER TABLE [dbo].[WorkFlowHistory] ADD  CONSTRAINT [DF_WorkFlowHistory_associatedRecordID]  DEFAULT ((-1)) FOR [associatedRecordID]
;

ALTER TABLE [dbo].[WorkFlowHistory] ADD  DEFAULT ((0)) FOR [changeType]
;

ALTER TABLE [dbo].[WorkFlowHistory] ADD  DEFAULT ((0)) FOR [workFlowType]";
            // The existence check sits inside the try, so the method does nothing when the table
            // exists. Any exception from the check or the script comes back as a failed ErrorCode
            // instead of being thrown.
            try
            {
                var schemaHelper = new SchemaHelper(connection, transaction);
                if (!schemaHelper.TableExists("WorkFlowHistory"))
                {
                    DataTools.ExecuteNonQuery(connection, transaction, table);
                }
            }
            catch(Exception ex)
            {
                return new ErrorCode("Error creating WorkFlowHistory table.", ex);
            }

            return errorCode;
        }
    }
}
