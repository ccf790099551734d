using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_27 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_27()
            : base(0, 27)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("drainLayerName", "GisSets"))
                {
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("GisSets", "drainLayerName", "varchar(50)", false, string.Empty));
                }

                // Checked apart from drainLayerName, so a database that has only one of the two
                // columns gets the other one, and a failure on the first column does not skip the
                // second.
                if (!schemaHelper.ColumnExistsInTable("drainFieldName", "GisSets"))
                {
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("GisSets", "drainFieldName", "varchar(50)", false, string.Empty));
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
