using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_23 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_23()
            : base(0, 23)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();

            try
            {
                if (!schemaHelper.ColumnExistsInTable("approvalDepartment", "UserGLAccess"))
                {
                    errorCode.CombineErrorCode(schemaHelper.CreateColumn("UserGLAccess",
                                                                         "approvalDepartment",
                                                                         "varchar(12)",
                                                                         false,
                                                                         string.Empty));
                    // The index is created only in the same pass as the column. If the column
                    // already exists without this index, the update skips the index too. The index
                    // is created after the column because it refers to that column.
                    errorCode.CombineErrorCode(schemaHelper.CreateIndex("IX_UserGLAccess_approvalDepartment", "UserGLAccess", "approvalDepartment", false));
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Error attempting to update Database '" + schemaHelper.Connection.Database + "' to add 'approvalDepartment' field:  " + e.Message);
            }

            return errorCode;
        }
    }
}
