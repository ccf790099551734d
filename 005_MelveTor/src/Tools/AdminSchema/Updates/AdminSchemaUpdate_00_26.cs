using MelveTor.Tools.SchemaTools;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema.Updates
{
    class AdminSchemaUpdate_00_26 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_26()
            : base(0, 26)
        {
            this.ReasonMessage = string.Empty;
        }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode errorCode = new ErrorCode();
            if (!schemaHelper.IndexExists("IDX_Attachments_dateAttached"))
            {
                errorCode = schemaHelper.CreateIndex("IDX_Attachments_dateAttached","Attachments","dateAttached", false);
                // A failed creation returns at once, so the second index is not attempted.
                // Otherwise errorCode ends up holding the result of the last index created, or
                // stays as constructed when both indexes already exist.
                if(!errorCode.Success)
                    return errorCode;
            }
            if (!schemaHelper.IndexExists("IDX_Attachments_dateCreated"))
            {
                errorCode = schemaHelper.CreateIndex("IDX_Attachments_dateCreated", "Attachments", "dateCreated", false);
                if (!errorCode.Success)
                    return errorCode;
            }
            return errorCode;
        }
    }
}
