using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_17 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_17()
            : base(0, 17)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode(true);

            try
            {
                if (!schemaHelper.TableExists("SharedProgramFolder"))
                {
                    commands.Add(@"CREATE TABLE [dbo].[SharedProgramFolder] (
	[applicationType] [int] NOT NULL ,
	[path] [varchar] (2048) COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL 
) ON [PRIMARY]");

                    // Making applicationType the clustered primary key allows at most one path row
                    // per application type.
                    commands.Add(@"ALTER TABLE [dbo].[SharedProgramFolder] WITH NOCHECK ADD 
	CONSTRAINT [PK_SharedProgramFolder_applicationType] PRIMARY KEY  CLUSTERED 
	(
		[applicationType]
	)  ON [PRIMARY]");

                    // With this default, an insert that leaves out path stores an empty string
                    // instead of breaking the NOT NULL rule.
                    commands.Add(@"ALTER TABLE [dbo].[SharedProgramFolder] ADD 
	CONSTRAINT [DF_SharedProgramFolder_path] DEFAULT ('') FOR [path]");
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "An error occurred while updating the admin database.", ex.Message);
            }

            return errorCode;
        }
    }
}
