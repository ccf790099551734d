using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_20 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_20()
            : base(0, 20)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("orderIndex", "ReportProfileDetails"))
                {
                    // The column check keeps a second run from changing anything. The column is
                    // created with -1 as its last argument, the same value update 0.21 passes for
                    // its bigint column.
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("ReportProfileDetails",
                                                                 "orderIndex",
                                                                 "int",
                                                                 false,
                                                                 -1));
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add ReportProfileDetails field:  " + e.Message);
            }

            return errorCode;
        }
    }
}
