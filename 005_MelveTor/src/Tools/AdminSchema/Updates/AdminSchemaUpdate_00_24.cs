using MelveTor.Tools.SchemaTools;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_24 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_24()
            : base(0, 24)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();

            // Returns the fresh ErrorCode without queuing anything, so running this update again
            // adds no commands.
            if (schemaHelper.TableExists("AttachmentPaths"))
                return errorCode;

            commands.Add(@"CREATE TABLE [dbo].[AttachmentPaths] (
	[id] [bigint] IDENTITY (1, 1) NOT NULL ,
	[applicationType] [int] NOT NULL ,
	[databaseName] [varchar] (50) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,
	[path] [varchar] (2048) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL ,
	[unit] [varchar] (5) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL 
) ON [PRIMARY]");
            // databaseName takes the clustered index, so rows are stored in databaseName order.
            // For that reason the primary key on id below is NONCLUSTERED, because a table can
            // have only one clustered index.
            commands.Add(@" CREATE  CLUSTERED  INDEX [IDX_AttachmentPaths_databaseName] ON [dbo].[AttachmentPaths]([databaseName]) ON [PRIMARY]");

            // The defaults let inserts leave out a column and still meet its NOT NULL rule:
            // applicationType defaults to 0 and the text columns to an empty string.
            commands.Add(@"ALTER TABLE [dbo].[AttachmentPaths] ADD 
	CONSTRAINT [DF_AttachmentPaths_applicationType] DEFAULT (0) FOR [applicationType],
	CONSTRAINT [DF_AttachmentPaths_databaseName] DEFAULT ('') FOR [databaseName],
	CONSTRAINT [DF_AttachmentPaths_path] DEFAULT ('') FOR [path],
	CONSTRAINT [DF_AttachmentPaths_unit] DEFAULT ('') FOR [unit],
	CONSTRAINT [PK_AttachmentPaths] PRIMARY KEY  NONCLUSTERED 
	(
		[id]
	)  ON [PRIMARY] ");

            commands.Add(@"CREATE  INDEX [IDX_AttachmentPaths_applicationType] ON [dbo].[AttachmentPaths]([applicationType]) ON [PRIMARY]");
            commands.Add(@" CREATE  INDEX [IDX_AttachmentPaths_unit] ON [dbo].[AttachmentPaths]([unit]) ON [PRIMARY]");            

            return errorCode;
        }
    }
}
