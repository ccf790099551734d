using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_21 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_21()
            : base(0, 21)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("ReportProfileDetailId", "ReportFilters"))
                {
                    // Runs only when the column check fails, so running this update again makes no
                    // schema change and returns errorCode as constructed.
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("ReportFilters",
                                                                 "ReportProfileDetailId",
                                                                 "bigint",
                                                                 false,
                                                                 -1));
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add ReportFilters field:  " + e.Message);
            }

            return errorCode;
        }
    }
}
