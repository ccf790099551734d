/*
 * Queues the statements for a GenericImports table, parallel to the GenericExports set. It stops
 * early when the table already exists.
 */
using System.Collections.Generic;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_08 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_08() : base(0, 8) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            // Returns a default-constructed ErrorCode without calling base.OnRun, so nothing is
            // queued or run.
            if (schemaHelper.TableExists("GenericImports"))
                return new ErrorCode();

            // Like GenericExports, but importTable and startRow take the places of exportType and
            // fileType, and description and workSheet are added. description is a second text
            // column, stored under TEXTIMAGE_ON PRIMARY.
            commands.Add("CREATE TABLE [dbo].[GenericImports] (\r\n" +
                        "\t[id] [bigint] IDENTITY (1, 1) NOT NULL ,\r\n" +
                        "\t[applicationId] [int] NULL ,\r\n" +
                        "\t[importName] [varchar] (60) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                        "\t[importTable] [varchar] (60) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                        "\t[createdBy] [varchar] (30) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                        "\t[dateCreated] [datetime] NULL ,\r\n" +
                        "\t[lastModifiedBy] [varchar] (30) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                        "\t[modifiedDate] [datetime] NULL ,\r\n" +
                        "\t[startRow] [int] NULL ,\r\n" +
                        "\t[fileName] [varchar] (255) COLLATE SQL_Latin1_General_CP1_CI_AS NULL ,\r\n" +
                        "\t[adminOnly] [smallint] NULL ,\r\n" +
                        "\t[delimiter] [int] NULL ,\r\n" +
                        "\t[wrap] [int] NULL ,\r\n" +
                        "\t[population] [int] NULL ,\r\n" +
                        "\t[fieldList] [text] COLLATE SQL_Latin1_General_CP1_CI_AS NULL, \r\n" +
                        "\t[description] [text] COLLATE SQL_Latin1_General_CP1_CI_AS NULL, \r\n" +
                        "\t[workSheet] [varchar] (60) COLLATE SQL_Latin1_General_CP1_CI_AS NULL \r\n" +
                        ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]\r\n");

            // The primary key statement comes after CREATE TABLE, because the list runs in the
            // order it was added.
            commands.Add("ALTER TABLE [dbo].[GenericImports] WITH NOCHECK ADD \r\n" +
                                "\tCONSTRAINT [PK_GenericImports] PRIMARY KEY  CLUSTERED \r\n" +
                                "\t(\r\n" +
                                "\t\t[id]\r\n" +
                                "\t)  ON [PRIMARY] \r\n");

            // Uniqueness is on importName plus applicationId, so a name can repeat across
            // applications.
            commands.Add("ALTER TABLE [dbo].[GenericImports] ADD \r\n" +
                "\tCONSTRAINT [IX_GenericImports] UNIQUE  NONCLUSTERED \r\n" +
                "\t(\r\n" +
                "\t\t[importName],\r\n" +
                "\t\t[applicationId]\r\n" +
                "\t)  ON [PRIMARY] \r\n");

            // A non-unique index on importTable; many imports may target the same table.
            commands.Add("CREATE  INDEX [IX_GenericImports_1] ON [dbo].[GenericImports]([importTable]) ON [PRIMARY]\r\n");

            // Hands the four queued statements to the base class and returns its result.
            return base.OnRun(schemaHelper, commands); 
        }
    }
}
