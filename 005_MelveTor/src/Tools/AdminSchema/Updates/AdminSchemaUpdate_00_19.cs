using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_19 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_19()
            : base(0, 19)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("parcelLayerAcresFieldName", "GisSets"))
                {
                    // Skipped when the column already exists, so running the update again returns
                    // errorCode just as it was constructed.
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("GisSets",
                                                                 "parcelLayerAcresFieldName",
                                                                 "varchar(50)",
                                                                 false,
                                                                 string.Empty));
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add GIS acreage field:  " + e.Message);
            }

            return errorCode;
        }
    }
}
