/*
 * Adds a dateCreated datetime column with a GETDATE() default to the named table and indexes it,
 * then stamps the existing rows with the current time.
 */
using System;
using MelveTor.Tools.SchemaTools;
using MelveTor.Tools;

namespace MelveTor.DataBase.SchemaUpdates
{
    public static class BatchTableDateCreatedSchema
    {
        public static ErrorCode UpdateBatchTable(SchemaHelper schemaHelper, string batchTableName)
        {
            string cmd = "ALTER TABLE " + batchTableName + " ADD dateCreated datetime ";
            cmd += " DEFAULT (GETDATE())";
            DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, cmd);

            ErrorCode err = schemaHelper.CreateIndex("IDX_" + batchTableName + "_dateCreated", batchTableName, "dateCreated", false);
            if (!err.Success)
                return err;

            // With no WHERE clause, every row gets the same timestamp.
            DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, string.Format("UPDATE " + batchTableName + " SET {0}={1}", schemaHelper.Provider.DelimitColumn("dateCreated"), schemaHelper.Provider.DelimitValue(DateTime.Now)));

            return new ErrorCode(true);
        }
    }
}
