using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_16 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_16()
            : base(0, 16)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode(true);

            try
            {
                ErrorCode tmpErrorCode = new ErrorCode(true);

                if (schemaHelper.ColumnExistsInTable("overrideDefaultPrinterSettings", "ReportProfileDetails") == false)
                {
                    // CreateColumn's result becomes the returned value; if the column already
                    // exists, the success value built at the start is returned instead.
                    errorCode = schemaHelper.CreateColumn("ReportProfileDetails", "overrideDefaultPrinterSettings", "smallint", false, false);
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
