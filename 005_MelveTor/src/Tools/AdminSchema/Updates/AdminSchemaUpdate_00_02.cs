/*
 * Queues four SQL Server statements that build the GenericExports table: the table itself, a
 * clustered primary key on id, a unique constraint on exportName plus applicationId, and a plain
 * index on exportType. The filled list then goes to the base class OnRun, and its result is
 * returned. Nothing checks whether the table already exists before the statements are queued.
 */
using System.Collections.Generic;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_02 : AdminSchemaUpdateObjectBase
    {
        /// <summary>
        /// Passes 0 and 2 to the base constructor, the same pair as the 00_02 in the class name;
        /// each update below follows this pattern.
        /// </summary>
        public AdminSchemaUpdate_00_02()
            : base(0, 2)
        {
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            // Queued first because every later statement names this table, and the list keeps the
            // order of the Add calls. fieldList is the only text column, and TEXTIMAGE_ON places
            // its data on PRIMARY.
            commands.Add("CREATE TABLE [dbo].[GenericExports] (\r\n" +
                            "\t[id] [bigint] IDENTITY (1, 1) NOT NULL ,\r\n" +
                            "\t[applicationId] [int] NULL ,\r\n" +
                            "\t[exportName] [varchar] (60) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                            "\t[exportType] [int] NULL ,\r\n" +
                            "\t[createdBy] [varchar] (30) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                            "\t[dateCreated] [datetime] NULL ,\r\n" +
                            "\t[lastModifiedBy] [varchar] (30) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                            "\t[modifiedDate] [datetime] NULL ,\r\n" +
                            "\t[fileType] [int] NULL ,\r\n" +
                            "\t[fileName] [varchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                            "\t[adminOnly] [smallint] NULL ,\r\n" +
                            "\t[delimiter] [int] NULL ,\r\n" +
                            "\t[wrap] [int] NULL ,\r\n" +
                            "\t[population] [int] NULL ,\r\n" +
                            "\t[fieldList] [text] COLLATE SQL_Latin1_General_CP1_CI_AS NULL \r\n" +
                            ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]\r\n");

            // The clustered key on id is added as a separate statement after the table exists.
            commands.Add("ALTER TABLE [dbo].[GenericExports] WITH NOCHECK ADD \r\n" +
		                    "\tCONSTRAINT [PK_GenericExports] PRIMARY KEY  CLUSTERED \r\n" +
                            "\t(\r\n" +
                                "\t\t[id]\r\n" +
                            "\t)  ON [PRIMARY] \r\n");

            // Uniqueness covers the pair of columns, so one export name can appear once for each
            // applicationId.
            commands.Add("ALTER TABLE [dbo].[GenericExports] ADD \r\n" +
                        "\tCONSTRAINT [IX_GenericExports] UNIQUE  NONCLUSTERED \r\n" +
                        "\t(\r\n" +
                        "\t\t[exportName],\r\n" +
                        "\t\t[applicationId]\r\n" +
                        "\t)  ON [PRIMARY] \r\n");

            // A non-unique index, so many exports may share one exportType.
            commands.Add("CREATE  INDEX [IX_GenericExports_1] ON [dbo].[GenericExports]([exportType]) ON [PRIMARY]\r\n");

            // Runs the queued list through the base class and returns its ErrorCode unchanged.
            return base.OnRun(schemaHelper, commands);
        }
    }
}
