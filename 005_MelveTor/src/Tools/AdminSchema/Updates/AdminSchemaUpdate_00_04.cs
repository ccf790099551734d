/*
 * Rebuilds ReportBatchTable by running SQL directly on the helper's connection and transaction
 * rather than queuing it. It drops any existing table first and then creates an empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_04 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_04() : base(0, 4) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            try
            {
                // The drop runs whenever the table exists, so every row in ReportBatchTable is
                // lost each time this update runs.
                string command = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[ReportBatchTable]') and OBJECTPROPERTY(id, N'IsUserTable') = 1)\r\n" +
                                    "drop table [dbo].[ReportBatchTable]";
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, command);
            
                command = "CREATE TABLE [dbo].[ReportBatchTable] (\r\n" +
                            "\t[orderKey] [bigint] IDENTITY (1, 1) NOT NULL ,\r\n" +
                            "\t[key] [varchar] (30) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,\r\n" +
                            "\t[batchGuid] [uniqueidentifier] NOT NULL \r\n" +
                            ") ON [PRIMARY]";
                // Runs in the same transaction as the drop, so both statements go through the same
                // connection state.
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, command);
            }
            catch (Exception ex)
            {
                // A failure in either statement returns a failed ErrorCode with the exception
                // message, and base.OnRun is skipped.
                return new ErrorCode(false, "Error updating Admin Schema to version .04: " + ex.Message);
            }

            // The list was not touched here, so the base class receives it exactly as it was
            // passed in.
            return base.OnRun(schemaHelper, commands);     
        }
    }
}
