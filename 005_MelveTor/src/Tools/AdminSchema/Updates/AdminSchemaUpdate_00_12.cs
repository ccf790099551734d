/*
 * Creates a unique index over userOrGroup, userOrGroupID and application on UserGroupAppSettings.
 * Before that, it deletes duplicate rows so that the index can be built. Duplicates are found with
 * a grouped count, matched against an in-memory copy of the whole table, and all but the lowest id
 * of each group are deleted. All statements run directly on the helper's connection and
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Tools.SchemaTools;
using System.Data;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_12 : AdminSchemaUpdateObjectBase
    {
        /// <summary>
        /// Run only after the duplicates are removed; otherwise the unique index would fail on the
        /// existing rows.
        /// </summary>
        String createIndexText = "CREATE UNIQUE NONCLUSTERED INDEX [IDX_UserOrGroup_Application] ON [UserGroupAppSettings] \r\n" +
                                "(\r\n" +
                                "\t[userOrGroup] ASC,\r\n" +
                                "\t[userOrGroupID] ASC,\r\n" +
                                "\t[application] ASC\r\n" +
                                ") ON [PRIMARY]";

        public AdminSchemaUpdate_00_12() : base(0, 12) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode ret = new ErrorCode(true);

            try
            {
                // An existing index means the cleanup already happened, so the whole step is
                // skipped.
                if (!schemaHelper.IndexExists("IDX_UserOrGroup_Application"))
                {
                    //First, we need to find out if there are multiple setting types 
                    //for a particular user/group type and application. If there are duplicates, the
                    //index will fail, so delete them.

                    string command = String.Format("SELECT Count({0}) as idCount, {1} FROM userGroupAppSettings GROUP BY {1};",
                        schemaHelper.Connection.Provider.DelimitColumn("userGroupAppSettings", "id"),
                        schemaHelper.Connection.Provider.DelimitColumns(true, "userGroupAppSettings", "userOrGroup, userOrGroupID, application "));

                    // One row per distinct combination, with idCount holding how many rows share
                    // it.
                    DataTable dt = DataTools.GetDataTable(schemaHelper.Connection, schemaHelper.Transaction, command);
                    // Loads every settings row so that each duplicate group can be filtered
                    // locally with DataTable.Select.
                    DataTable dtAllSettings = DataTools.GetDataTable(schemaHelper.Connection, schemaHelper.Transaction, "SELECT * FROM userGroupAppSettings;");

                    List<object> idsToDelete = new List<object>();

                    // Only combinations with more than one row need cleanup.
                    DataRow[] drSettings = dt.Select("idCount > 1");
                    foreach (DataRow dr in drSettings) {
                        // A DataTable filter expression, not SQL sent to the server. The values
                        // are delimited by the provider so that they compare correctly.
                        command = String.Format("userOrGroup = {0} AND userOrGroupID = {1} AND application = {2}",
                            schemaHelper.Connection.Provider.DelimitValue(dr["userOrGroup"]),
                            schemaHelper.Connection.Provider.DelimitValue(dr["userOrGroupID"]),
                            schemaHelper.Connection.Provider.DelimitValue(dr["application"]));                            

                        // Sorting by ascending id puts the lowest id first in tmpSettings.
                        DataRow[] tmpSettings = dtAllSettings.Select(command, "id ASC", DataViewRowState.CurrentRows);

                        // Starting at 1 keeps the first, lowest-id row. For ids 4, 9 and 12, the
                        // ids 9 and 12 are queued for deletion.
                        for (int i = 1; i < tmpSettings.Length; i++)
                        {
                            idsToDelete.Add(DataTools.ToType<long>(tmpSettings[i]["id"]));
                        }
                    }

                    // The statement is built even when the list is empty, but it is only run below
                    // when there is something to delete.
                    string deleteDuplicatesCommand = String.Format("DELETE FROM userGroupAppSettings WHERE {0} IN ({1});", schemaHelper.Connection.Provider.DelimitColumn("userGroupAppSettings", "id"), 
                                                                                schemaHelper.Connection.Provider.DelimitValues(idsToDelete.ToArray()));

                    if (idsToDelete.Count > 0)
                        DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, deleteDuplicatesCommand);
                    
                    // Runs whether or not any rows were deleted.
                    DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, createIndexText);                    
                }
            }
            catch (Exception ex)
            {
                // Any exception returns a failed ErrorCode with a general message and the
                // exception text.
                return new ErrorCode(false, "An error occurred while updating the admin database.", ex.Message);
            }

            return ret;
        }
    }
}
