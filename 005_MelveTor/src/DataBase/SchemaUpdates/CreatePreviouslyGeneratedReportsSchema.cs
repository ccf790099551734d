/*
 * Creates the PreviouslyGeneratedReports table, with an identity primary key and indexes on
 * runDate and type, inside the caller's transaction; it returns success without doing anything
 * when the table already exists.
 */
using System;
using MelveTor.Tools.SchemaTools;
using MelveTor.Tools;

namespace MelveTor.DataBase.SchemaUpdates
{
    public static class CreatePreviouslyGeneratedReportsSchema
    {
        public static ErrorCode CreateTable(SchemaHelper schemaHelper)
        {
            if (schemaHelper.TableExists("PreviouslyGeneratedReports"))
                return new ErrorCode(true);

            const string tableInfo = @"
CREATE TABLE [dbo].[PreviouslyGeneratedReports](
	[id] [bigint] IDENTITY(1,1) NOT NULL,
	[fileName] [varchar](255) NOT NULL,
   [displayName] [varchar](255) NOT NULL,
	[type] [varchar](50) NOT NULL,
	[runDate] [datetime] NULL,
 CONSTRAINT [PK_PreviouslyGeneratedReports] PRIMARY KEY CLUSTERED 
(
	[id] ASC
) ON [PRIMARY]
) ON [PRIMARY];

CREATE NONCLUSTERED INDEX [IX_PreviouslyGeneratedReports] ON [dbo].[PreviouslyGeneratedReports] 
(
	[runDate] ASC
) ON [PRIMARY];

CREATE NONCLUSTERED INDEX [IX_PreviouslyGeneratedReports_1] ON [dbo].[PreviouslyGeneratedReports] 
(
	[type] ASC
) ON [PRIMARY];";

            // All three statements go in one batch, and any exception becomes a failing ErrorCode
            // instead of propagating, so the caller's update run stops there.
            try
            {
                DataTools.ExecuteNonQuery(schemaHelper.Connection, schemaHelper.Transaction, tableInfo);
            }
            catch (Exception e)
            {
                return new ErrorCode(e);
            }

            return new ErrorCode(true);
        }
    }
}
