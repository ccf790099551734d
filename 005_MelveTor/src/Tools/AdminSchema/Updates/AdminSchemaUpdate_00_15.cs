using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_15 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_15()
            : base(0, 15)
        {
            this.ReasonMessage = "Adding option to Report Profiles to share report options with all users";
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode(true);

            try
            {
                ErrorCode tmpErrorCode = new ErrorCode(true);

                if (schemaHelper.ColumnExistsInTable("ApplyOptionsToAllUsers", "ReportProfile") == false)
                {
                    // The result replaces errorCode rather than being merged into it. When the
                    // column already exists, the success value created at the start is returned
                    // unchanged.
                    errorCode = schemaHelper.CreateColumn("ReportProfile", "ApplyOptionsToAllUsers", "smallint", false, false);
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
