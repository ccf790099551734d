/*
 * Creates the SavedReportFilters table with one queued statement, but only when the table is
 * missing. This makes a second run harmless.
 */
using System.Collections.Generic;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_03 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_03()
            : base(0, 3)
        {
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            // Returns success with nothing queued and without calling base.OnRun, so an existing
            // table and its rows stay as they are.
            if (schemaHelper.TableExists("SavedReportFilters"))
                return new ErrorCode(true);


            // The named defaults and the primary key are declared inline, so one statement builds
            // the whole table. Every column except id is NOT NULL with a default, so an insert can
            // omit them.
            commands.Add("CREATE TABLE [dbo].[SavedReportFilters](\r\n" +
                "\t[id] [bigint] IDENTITY(1,1) NOT NULL,\r\n" +
                "\t[application] [int] NOT NULL CONSTRAINT [DF_SavedReportFilters_application]  DEFAULT (0),\r\n" +
                "\t[filtersXMLData] [text] COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL CONSTRAINT [DF_SavedReportFilters_filtersXMLData]  DEFAULT (''),\r\n" +
                "\t[MasterTableName] [varchar](255) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL CONSTRAINT [DF_SavedReportFilters_MasterTableName]  DEFAULT (''),\r\n" +
                "\t[name] [varchar](100) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL CONSTRAINT [DF_SavedReportFilters_name]  DEFAULT (''),\r\n" +
                " CONSTRAINT [PK_SavedReportFilters] PRIMARY KEY CLUSTERED \r\n" +
                "(\r\n" +
                        "\t[id] ASC\r\n" +
                ") ON [PRIMARY]\r\n" +
                ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]\r\n");

            return base.OnRun(schemaHelper, commands);            
        }
    }
}
