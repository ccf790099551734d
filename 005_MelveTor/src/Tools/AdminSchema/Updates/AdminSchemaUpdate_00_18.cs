using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_18 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_18()
            : base(0, 18)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {

            ErrorCode errorCode = new ErrorCode(true);

            try
            {
                // DROP_EXISTING replaces the index of that name in one step and needs that index
                // to exist. Because UNIQUE is not stated, the rebuilt index no longer enforces
                // unique zip values.
                commands.Add(@"CREATE NONCLUSTERED INDEX [IX_ZipCodes] ON [dbo].[ZipCodes] 
(
	[zip] ASC
)WITH DROP_EXISTING ON [PRIMARY]");
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "An error occurred while updating the admin database.", ex.Message);
            }

            return errorCode;
        }
    }
}
